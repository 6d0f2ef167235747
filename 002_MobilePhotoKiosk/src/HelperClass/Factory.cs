/*
 * Holds shared services in static fields behind plain properties, so other code reads and replaces
 * a single instance of each. Initialize copies screen metrics from the resolved ILogicDisplay into
 * DeviceInstance, so DeviceInstance must be set before it runs. Setting CacheInstance initializes
 * the cache with the current StorageInstance, so storage must be assigned before the cache.
 * ImageReadStreamInstance hands out one shared stream to every caller.
 */
using MobilePhotoKiosk.Interfaces;
using MobilePhotoKiosk.Models;
using MelnoLia.Platform.Core;
using System;

namespace MobilePhotoKiosk.HelperClass
{
	public static class Factory
	{
		private static NetworkManager networkManagerInstance = null;
		private static Device deviceInstance = null;
		private static ApplicationInfo applicationInfoInstance = null;
		private static Gallery galleryInstance = null;
		private static Storage storageInstance = null;
		private static LocalCache cacheInstance = null;
		private static FtpClient ftpClient = null;
		private static ImageReadStream imageStream = null;
		public static EmailManager emailManager = new EmailManager();

		public static void Initialize() { 
			// Initialize runs only once; later calls return at once even if the display service's
			// values have changed.
			if (wasInitialized) return;
			var logicalService = XLabs.Ioc.Resolver.Resolve<ILogicDisplay>();
			DeviceInstance.ScreenLogicalWidth = (int)logicalService.LogicWidth;
			DeviceInstance.ScreenLogicalHeight = (int)logicalService.LogicHeight;
			DeviceInstance.ScreenPhisicalWidth = logicalService.Width;
			DeviceInstance.ScreenPhisicalHeight = logicalService.Height;
			DeviceInstance.ScreenNativeWidth = logicalService.NativeWidth;
			DeviceInstance.ScreenNativeHeight = logicalService.NativeHeight;
			DeviceInstance.FontScale = (float)logicalService.FontScale;
			DeviceInstance.Scale = (float)logicalService.Scale;
			DeviceInstance.NativeScale = (float)logicalService.NativeScale;
			// The margin flag is kept only when the OS version string starts with "9", such as "9"
			// or "9.0". Any other version clears it.
			bool isAndroid9 = DeviceInstance.OSVersion().StartsWith("9");
			DeviceInstance.IgnoreHeightMargin = logicalService.IgnoreHeightMargin && isAndroid9;
			wasInitialized = true;
		}

		public static NetworkManager NetworkManagerInstance {
			get {
				return networkManagerInstance;
			}
			set {
				networkManagerInstance = value;
			}
		}
		public static Device DeviceInstance {
			get {
				return deviceInstance;
			}
			set {
				deviceInstance = value;
			}
		}
		public static Storage StorageInstance { 
			get
			{
				return storageInstance; 
			}
			set
			{
				storageInstance = value;
			}
		}

		public static LocalCache CacheInstance {
			get {
				return cacheInstance;
			}
			set {
				cacheInstance = value;
				// Assigning null stores the null without calling Initalize.
				if (cacheInstance != null)
					cacheInstance.Initalize(StorageInstance);
			}
		}
		
		public static ApplicationInfo ApplicationInfoInstance {
			get {
				return applicationInfoInstance;
			} set {
				applicationInfoInstance = value;
			}
		}

		public static ImageReadStream ImageReadStreamInstance(Photo photo) {
			// The single shared stream is initialized again for this photo. A caller still reading
			// a stream from an earlier call sees it switch to the new photo. ImageStream and
			// GalleryInstance must be set beforehand.
			ImageStream.Initialize(photo, GalleryInstance);
			return ImageStream;
		}

		public static ImageReadStream ImageReadStreamInstance() {
			return ImageStream;
		}

		public static ImageReadStream ImageStream
		{
			get
			{
				return imageStream;
			}
			set
			{
				imageStream = value;
			}
		}

		public static Gallery GalleryInstance
		{
			get
			{
				return galleryInstance;
			}
			set
			{
				galleryInstance = value;
			}
		}

		public static FtpClient FtpClientInstance
		{
			get
			{
				return ftpClient;
			}
			set
			{
				ftpClient = value;
			}
		}
		private static bool wasInitialized = false;
	}
}
