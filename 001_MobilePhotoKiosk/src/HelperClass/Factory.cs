/*
 * Acts as a service locator for platform services. It creates the Android implementations lazily
 * on first access and caches them in static fields, and most properties have setters that replace
 * the cached instance. Initialize creates the shared EmailManager and copies display metrics from
 * the ILogicDisplay resolved through XLabs into DeviceInstance. It must run before GalleryInstance
 * is first read, because the gallery is built with emailManager's EmailException as its callback.
 */
using MobilePhotoKiosk.Interfaces;
using MelnoLia.Platform.Core;
using MelnoLia.Platform.Droid;
using XLabs.Ioc;

namespace MobilePhotoKiosk.HelperClass
{
    public static class Factory
    {
        /// <summary>
        /// The cached instances stay null until the first read of their property or until a setter
        /// assigns them.
        /// </summary>
        static NetworkManager networkManagerInstance;
        static Device deviceInstance;
        static ApplicationInfo applicationInfoInstance;
        static Gallery galleryInstance;
        static Storage storageInstance;
        static LocalCache cacheInstance;
        /// <summary>
        /// Assigned only in Initialize and read when the gallery is first created.
        /// </summary>
        public static EmailManager emailManager;
        static FtpClient ftpClient;

        public static void Initialize()
        {
            emailManager = new EmailManager();
            // ILogicDisplay must already be registered with Resolver, or resolving it fails here.
            var displayService = Resolver.Resolve<ILogicDisplay>();
            // Casting truncates fractional logical sizes, so 411.4 becomes 411.
            DeviceInstance.ScreenLogicalWidth = (int)displayService.LogicWidth;
            DeviceInstance.ScreenLogicalHeight = (int)displayService.LogicHeight;
            DeviceInstance.ScreenPhisicalWidth = displayService.Width;
            DeviceInstance.ScreenPhisicalHeight = displayService.Height;
            DeviceInstance.ScreenNativeWidth = displayService.NativeWidth;
            DeviceInstance.ScreenNativeHeight = displayService.NativeHeight;
            DeviceInstance.FontScale = displayService.FontScale;
            DeviceInstance.Scale = displayService.Scale;
            DeviceInstance.NativeScale = displayService.NativeScale;
        }

        public static NetworkManager NetworkManagerInstance
        {
            get
            {
                // The instance is created on first read. Setting null through the setter makes the
                // next read create a fresh NetworkManagerDroid.
                networkManagerInstance = networkManagerInstance ?? getPlatform_NetworkManagerInstnace();
                return networkManagerInstance;
            }
            set
            {
                networkManagerInstance = value;
            }
        }

        private static NetworkManager getPlatform_NetworkManagerInstnace()
        {
            return new NetworkManagerDroid();
        }

        public static Device DeviceInstance
        {
            get
            {
                deviceInstance = deviceInstance ?? getPlatform_DeviceInstnace();
                return deviceInstance;
            }
            set
            {
                deviceInstance = value;
            }
        }

        private static Device getPlatform_DeviceInstnace()
        {
            return new DeviceDroid();
        }

        /// <summary>
        /// Has no setter, so once created the StorageDroid instance is used for the rest of the
        /// process.
        /// </summary>
        public static Storage StorageInstance
        {
            get
            {
                storageInstance = storageInstance ?? getPlatform_StorageInstnace();
                return storageInstance;
            }
        }

        private static Storage getPlatform_StorageInstnace()
        {
            return new StorageDroid();
        }

        public static LocalCache CacheInstance
        {
            get
            {
                // Runs creation and initialization once. Initializing with StorageInstance also
                // creates the storage instance if it does not exist yet.
                if (cacheInstance == null)
                {
                    cacheInstance = getPlatform_CacheInstnace();
                    cacheInstance.Initalize(StorageInstance);
                }
            
                return cacheInstance;
            }
        }

        private static LocalCache getPlatform_CacheInstnace()
        {
            return new LocalCacheDroid();
        }

        public static ApplicationInfo ApplicationInfoInstance
        {
            get
            {
                applicationInfoInstance = applicationInfoInstance ?? getPlatform_ApplicationInfoInstnace();
                return applicationInfoInstance;
            }
            set
            {
                applicationInfoInstance = value;
            }
        }

        private static ApplicationInfo getPlatform_ApplicationInfoInstnace()
        {
            return new ApplicationInfoDroid();
        }

        /// <summary>
        /// Creates a new, uncached stream on every call. This overload initializes it with the
        /// photo and GalleryInstance, which creates the gallery if needed.
        /// </summary>
        public static ImageReadStream ImageReadStreamInstance(Photo photo)
        {
            var instance = getPlatform_ImageReadStreamInstnace();
            instance.Initialize(photo, GalleryInstance);
            return instance;
        }

        /// <summary>
        /// Returns the stream uninitialized, so the caller must set it up before use.
        /// </summary>
        public static ImageReadStream ImageReadStreamInstance()
        {
            var instance = getPlatform_ImageReadStreamInstnace();
            return instance;
        }

        private static ImageReadStream getPlatform_ImageReadStreamInstnace()
        {
            return new ImageReadStreamDroid();
        }

        public static Gallery GalleryInstance
        {
            get
            {
                galleryInstance = galleryInstance ?? (galleryInstance = getPlatform_GalleryInstance());
                return galleryInstance;
            }
            set
            {
                galleryInstance = value;
            }
        }

        private static Gallery getPlatform_GalleryInstance()
        {
            // The callback is bound to the emailManager current at creation, so replacing
            // emailManager later does not change what the gallery calls.
            return new GalleryDroid(emailManager.EmailException);
        }

        public static FtpClient FtpClientInstance
        {
            get
            {
                ftpClient = ftpClient ?? getPlatform_ftpClientInstnace();
                return ftpClient;
            }
            set
            {
                ftpClient = value;
            }
        }
        private static FtpClient getPlatform_ftpClientInstnace()
        {
            return new FtpClientDroid();
        }
    }
}
