using System.IO;
using System.Linq;
using MelnoLia.Lng;
using MobilePhotoKiosk.Languages;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	public class LngTests
	{
		[Fact]
		public void LocalLngTextsFollowTheCurrentLanguageBySectionAndKey()
		{
			// before Initialize: the texts in the code, as written
			Assert.Equal("Albums", (string)LocalLng.Album.Title);
			Assert.Contains("{program_name}", (string)LocalLng.ConnError.UnableToConnect);

			// no language folder yet: only the default language, with the code's texts
			var folder = Path.Combine(Path.GetTempPath(), "LngTests-" + Path.GetRandomFileName());
			Lng.Initialize(folder, "Kiosk", "en", new[] { typeof(LocalLng) });
			Assert.Equal(new[] { "en" }, Lng.Resources.Select(r => r.Culture.ToString()));
			Assert.Equal("en", Lng.CurrentResource.Culture.ToString());
			Assert.Equal("Albums", LocalLng.Album.Title.ToString());
			Assert.Equal("The Kiosk server rejected your request with the message:", (string)LocalLng.ConnError.UnableToConnect);

			// a language file: "Title" of Album only; Basket's "Title" keeps its own text
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "de.light.xml"),
				"<lng><section name=\"Album\"><text key=\"Title\">Alben</text></section>" +
				"<section name=\"ConnError\"><text key=\"UnableToConnect\">Der {program_name}-Server lehnt ab:</text></section></lng>");
			Lng.ReInitialize();
			Assert.Equal(new[] { "en", "de" }, Lng.Resources.Select(r => r.Culture.ToString()));
			Assert.Equal("en", Lng.CurrentResource.Culture.ToString());
			Lng.SwitchLanguage("fi", "de");
			Assert.Equal("de", Lng.CurrentResource.Culture.ToString());
			Assert.Equal("Alben", (string)LocalLng.Album.Title);
			Assert.Equal("Basket", (string)LocalLng.Basket.Title);
			Assert.Equal("Der Kiosk-Server lehnt ab:", (string)LocalLng.ConnError.UnableToConnect);

			// an unknown code falls back to the default language
			Lng.SwitchLanguage("xx");
			Assert.Equal("en", Lng.CurrentResource.Culture.ToString());
			Assert.Equal("Albums", (string)LocalLng.Album.Title);

			// the app's switch (a workstation's language): a specific code finds its language's file, else the default
			Language.Reinitialize();
			Language.SwitchLanguage("de-DE");
			Assert.Equal("Alben", (string)LocalLng.Album.Title);
			Language.SwitchLanguage("xx-XX");
			Assert.Equal("en", Language.CurrentLng);

			Directory.Delete(folder, true);
		}
	}
}
