/*
 * Turns image file names into Xamarin.Forms image sources from a folder that depends on the
 * platform: Images/ on iOS, the bare name on Android, and Assets/Images/ on Windows Phone.
 */
using MobilePhotoKiosk.Models;
using System;
using System.IO;
using Xamarin.Forms;

namespace MobilePhotoKiosk.HelperClass
{
	public static class ImageSourceManager
	{
		public static void Initialize()
		{
		}

		public static ImageSource GetImageSource(string image, bool languageDepended = false) {
			if(languageDepended)
				image = Path.GetFileNameWithoutExtension(image) + "_" + App.AppLanguage.ToUpper() + Path.GetExtension(image);
			return Device.OnPlatform<ImageSource>(
				ImageSource.FromFile($"Images/{image}"),
				ImageSource.FromFile(image),
				ImageSource.FromFile($"Assets/Images/{image}")
			);
		}
	}
}
