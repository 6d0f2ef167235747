using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace MelnoLia.Lng
{
	/// <summary>
	/// Marks a static class whose LngText properties form one section of the language files.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LngSectionAttribute : Attribute
	{
		public LngSectionAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class LngText
	{
		private readonly string text;

		public LngText(string text)
		{
			this.text = text;
		}

		public static implicit operator string(LngText lngText) => lngText?.text;

		public override string ToString() => text;

		public string Replace(string oldValue, string newValue) => text.Replace(oldValue, newValue);
	}

	/// <summary>
	/// The texts of one language, read from "&lt;culture&gt;.light.xml":
	/// &lt;lng&gt;&lt;section name="Album"&gt;&lt;text key="Title"&gt;...&lt;/text&gt;&lt;/section&gt;&lt;/lng&gt;
	/// </summary>
	public class LngResource
	{
		internal readonly Dictionary<(string Section, string Key), string> Texts = new Dictionary<(string, string), string>();

		internal LngResource(string culture)
		{
			Culture = culture;
		}

		public string Culture { get; }

		internal static LngResource Load(string file)
		{
			var name = Path.GetFileName(file);
			var resource = new LngResource(name.Remove(name.Length - FileSuffix.Length));
			foreach (var section in XDocument.Load(file).Root.Elements("section"))
				foreach (var text in section.Elements("text"))
					resource.Texts[((string)section.Attribute("name"), (string)text.Attribute("key"))] = text.Value;
			return resource;
		}

		internal const string FileSuffix = ".light.xml";
	}

	public static class Lng
	{
		private const string ProgramNameTag = "{program_name}";

		private static string folder;
		private static string programName;
		private static string defaultCulture;

		// call site (file, line) of RefText -> section of the property that holds it
		private static Dictionary<(string, int), string> sections = new Dictionary<(string, int), string>();
		[ThreadStatic] private static Dictionary<(string, int), string> capture;
		[ThreadStatic] private static string captureSection;

		private static List<LngResource> resources = new List<LngResource>();

		public static IEnumerable<LngResource> Resources => resources;

		public static LngResource CurrentResource { get; private set; }

		/// <summary>
		/// The text for key in the section of the calling property, in the current language, else defaultText.
		/// </summary>
		public static LngText RefText(string defaultText, string key, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
		{
			if (capture != null)
			{
				capture[(file, line)] = captureSection;
				return new LngText(defaultText);
			}
			if (CurrentResource == null)
				return new LngText(defaultText);

			string text;
			if (!sections.TryGetValue((file, line), out var section) || !CurrentResource.Texts.TryGetValue((section, key), out text))
				text = defaultText;
			return new LngText(text?.Replace(ProgramNameTag, programName));
		}

		public static void Initialize(string folder, string programName, string defaultCulture, Type[] sectionTypes)
		{
			Lng.folder = folder;
			Lng.programName = programName;
			Lng.defaultCulture = defaultCulture;

			capture = new Dictionary<(string, int), string>();
			try
			{
				foreach (var type in sectionTypes.SelectMany(t => new[] { t }.Concat(t.GetNestedTypes())))
				{
					captureSection = type.GetCustomAttribute<LngSectionAttribute>()?.Name;
					if (captureSection == null)
						continue;
					foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
						if (property.PropertyType == typeof(LngText))
							property.GetValue(null);
				}
				sections = capture;
			}
			finally
			{
				capture = null;
			}

			Load();
			SwitchLanguage(defaultCulture);
		}

		/// <summary>
		/// Reloads the language files of the same folder and keeps the current language.
		/// </summary>
		public static void ReInitialize()
		{
			var current = CurrentResource?.Culture;
			Load();
			SwitchLanguage(current);
		}

		/// <summary>
		/// Switches to the first of codes that has a language, else to the default language.
		/// </summary>
		public static void SwitchLanguage(params string[] codes)
		{
			CurrentResource = (codes ?? new string[0])
				.Select(code => resources.FirstOrDefault(r => string.Equals(r.Culture, code, StringComparison.OrdinalIgnoreCase)))
				.FirstOrDefault(r => r != null)
				?? resources.First(r => r.Culture == defaultCulture);
		}

		private static void Load()
		{
			var loaded = Directory.Exists(folder)
				? Directory.GetFiles(folder, "*" + LngResource.FileSuffix).OrderBy(f => f, StringComparer.Ordinal).Select(LngResource.Load).ToList()
				: new List<LngResource>();
			if (!loaded.Any(r => r.Culture == defaultCulture))
				loaded.Insert(0, new LngResource(defaultCulture));
			resources = loaded;
		}
	}
}
