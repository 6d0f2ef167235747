/*
 * Wraps the kiosk's server requests behind one lazily created shared instance and keeps the latest
 * connection state as observable properties. Each request method collects device values, usually
 * the device id and shop token, and runs them with its own arguments through Crypto.CalculateHash.
 * It then hands the hash and the plain values to the static CommandServiceManager, which
 * Initialize configures. Failures are caught and turned into a fixed result such as null, an empty
 * string, false, -1 or REQUEST_ERROR, and most methods also store the error in Exception.
 * EstablishConnectionToServer passes the server reply to SetDeviceRegistration, which updates
 * Connected, NetProtocol, DeviceRegistration and FullConfiguration for observers.
 */
using MobilePhotoKiosk.Models;
using System;
using MelnoLia.Forms;
using Platform.Service;
using CommandService = Platform.Service.CommandService;
using Platform.Service.CommandService;
using System.Collections.ObjectModel;
using MobilePhotoKiosk.Languages;
using System.Threading.Tasks;

namespace MobilePhotoKiosk.HelperClass
{
    public class ServerManager : ObservableObject
    {
        #region *** instance manipulation methods     ***
        /// <summary>
        /// Shared instance, created on the first read of Instance and never reset by the code here;
        /// every property below lives on it.
        /// </summary>
        private static ServerManager instance = null;

        public static ServerManager Instance
        {
            get
            {
                // The first access builds the object and later ones return the same one, so state
                // stored by EstablishConnectionToServer is visible through any later Instance
                // read.
                instance = instance ?? new ServerManager();
                return instance;
            }
        }


        /// <summary>
        /// Static pass-through that gives CommandServiceManager the server address and apk id; the
        /// request methods below all call through that static manager.
        /// </summary>
        public static void Initialize(string ipAddress, string apkId)
        {
            CommandServiceManager.Initialize(ipAddress, apkId);
        }


        /// <summary>
        /// Copies a configuration reply into the observable state. Connected is assigned first
        /// because NetProtocol reads it, so a failed reply leaves NetProtocol as an empty string
        /// instead of reading the registration. DeviceRegistration and Exception are overwritten on
        /// every call, whether the reply succeeded or not.
        /// </summary>
        public void SetDeviceRegistration(GetConfigurationResult er)
        {
            Connected = er.IsSuccess;
            NetProtocol = Connected ? er.DeviceRegistration.NetPrototocol : "";
            Exception = er.Exception;
            DeviceRegistration = er.DeviceRegistration;

            // FullConfiguration is replaced only by a successful reply that carries a shop
            // configuration; a failed or configuration-less reply keeps the previous one, since
            // its setter is private and set nowhere else.
            if (Connected && DeviceRegistration.ShopConfiguration != null)
                FullConfiguration = DeviceRegistration.ShopConfiguration;
        }


        /// <summary>
        /// Lists shops with only the device id hashed and no shop token. On error it stores the
        /// caught exception itself, not CommandServiceManager.LastException as the later methods
        /// do, and returns null.
        /// </summary>
        public async Task<ObservableCollection<ShortShopInfo>> GetAllShops()
        {
            try
            {
                var deviceId = Factory.DeviceInstance.DeviceId();
                var hash = Crypto.CalculateHash(deviceId);
                var result = await CommandServiceManager.GetAllShops(hash, deviceId);
                return result;
            }
            catch (Exception ex)
            {
                Exception = ex;
                return null;
            }
        }

        /// <summary>
        /// stationId is hashed as the given string but sent as a Guid; a string that is not a valid
        /// Guid makes new Guid throw, which lands in the catch and yields null. Failures here leave
        /// Exception unchanged.
        /// </summary>
        public async Task<ObservableCollection<CouponCode>> GetCoupons(string stationId)
        {
            try
            {
                var deviceId = Factory.DeviceInstance.DeviceId();
                var hash = Crypto.CalculateHash(deviceId, ConfigurationManager.Instance.ShopToken, stationId);
                var result = await CommandServiceManager.GetCouponCodes(hash, deviceId, ConfigurationManager.Instance.ShopToken, new Guid(stationId));
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Hashes platform and app version only, with neither device id nor shop token. Any
        /// exception becomes AppVersionCheck.REQUEST_ERROR and Exception is not touched, so callers
        /// see a failed request only through that value.
        /// </summary>
        public async Task<AppVersionCheck> CheckForUpdate()
        {
            try
            {
                var appVersion = Factory.ApplicationInfoInstance.AppVersion();
                var platform = Factory.DeviceInstance.Platform();
                var hash = Crypto.CalculateHash(platform, appVersion);
                var result = await CommandServiceManager.CheckForUpdate(hash, platform, appVersion);
                return result;
            }
            catch (Exception)
            {
                return AppVersionCheck.REQUEST_ERROR;
            }
        }

        /// <summary>
        /// Registers this device with the server and returns the server's DBConfigVersion, or -1 on
        /// failure; localConfigVersion is passed through unchanged. Example: a successful reply
        /// with DBConfigVersion 7 returns 7, while an unsuccessful reply returns -1 and leaves
        /// Connected false.
        /// </summary>
        public async Task<int> EstablishConnectionToServer(int localConfigVersion)
        {

            try
            {
                var di = new CommandService.DeviceInfo
                {
                    UILanguageCode = Factory.DeviceInstance.PreferredLanguageCode(Language.SupportedLanguages, "en"),
                    HardwareID = Factory.DeviceInstance.DeviceId(),
                    AppVersion = Factory.ApplicationInfoInstance.AppVersion(),
                    DeviceName = Factory.DeviceInstance.DeviceName(),
                    OsVersion = Factory.DeviceInstance.OSVersion(),
                    Platform = Factory.DeviceInstance.Platform(),
                    ScreenSize = new CommandService.Size { Width = Factory.DeviceInstance.ScreenPhisicalWidth, Height = Factory.DeviceInstance.ScreenPhisicalHeight },
                    UserName = Factory.DeviceInstance.DeviceName(),
                    SupportedNetProtocols = new ObservableCollection<string> { "1.0.0.0" }
                };

                // The hash input starts with device id and shop token, then the DeviceInfo fields
                // in this fixed order, with screen width and height turned into strings; changing
                // a field or its position changes the hash.
                var er = await CommandServiceManager.GetShop(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, di.UILanguageCode, di.HardwareID, di.AppVersion, di.DeviceName, di.OsVersion, di.Platform, di.ScreenSize.Width.ToString(), di.ScreenSize.Height.ToString(), di.UserName),
                    Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, di, localConfigVersion);
                // The reply updates the shared state before the version is returned, so Connected
                // and FullConfiguration are current once the awaited task completes.
                Instance.SetDeviceRegistration(er);
                return er != null && er.IsSuccess ? er.DeviceRegistration.DBConfigVersion : -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The resource Guid goes into the hash in its default string form; a failure stores
        /// CommandServiceManager.LastException and returns null.
        /// </summary>
        public async Task<byte[]> GetImageFromResource(Guid id)
        {
            try
            {
                return await CommandServiceManager.GetImageFromResource(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, id.ToString()), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, id);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        /// <summary>
        /// The language code and the template name are hashed in the order they are sent; a failure
        /// yields string.Empty, not null.
        /// </summary>
        public async Task<string> GetHtmlTemplate(string languageIso, string templateName)
        {
            try
            {
                return await CommandServiceManager.GetHtmlTemplate(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, languageIso, templateName), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, languageIso, templateName);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return string.Empty;
            }

        }

        /// <summary>
        /// Hashes only device id and shop token; null signals failure.
        /// </summary>
        public async Task<byte[]> GetConnectionString()
        {
            try
            {
                return await CommandServiceManager.GetConnectionString(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        /// <summary>
        /// Starts as an empty array so EmailValidationPatterns is not null before the first fetch
        /// completes.
        /// </summary>
        private string[] emailValidationPatterns = new string[0];
        public string[] EmailValidationPatterns
        {
            get { return emailValidationPatterns; }
        }

        /// <summary>
        /// Fetches the patterns in the background: the method returns void, so callers cannot await
        /// it, and the property keeps its old array until the reply arrives. On failure the old
        /// array stays and Exception is set.
        /// </summary>
        public async void SetEmailValidationPatterns()
        {
            try
            {
                emailValidationPatterns = await CommandServiceManager.GetEmailValidationPatterns(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
            }
        }

        /// <summary>
        /// Every argument is hashed as a string in parameter order, e.g. fileQuantity 3 and
        /// isAutoRenew true become "3" and "True". An empty string signals failure.
        /// </summary>
        public async Task<string> UtilizeLicense(string orderId, Guid salesChannelId, int fileQuantity, bool isAutoRenew)
        {
            try
            {
                return await CommandServiceManager.UtilizeLicense(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, orderId, salesChannelId.ToString(), fileQuantity.ToString(), isAutoRenew.ToString()), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, orderId, salesChannelId, fileQuantity, isAutoRenew);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return string.Empty;
            }
        }

        /// <summary>
        /// false is also the failure result, with Exception then holding
        /// CommandServiceManager.LastException.
        /// </summary>
        public async Task<bool> SendEmail(string orderId, string languageIsoCode, Guid salesChannelId)
        {
            try
            {
                return await CommandServiceManager.SendEmail(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, orderId, languageIsoCode, salesChannelId.ToString()), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, orderId, languageIsoCode, salesChannelId);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return false;
            }
        }

        /// <summary>
        /// The numeric id is hashed as a string (42 becomes "42") after device id and shop token,
        /// while code is sent only with the request; failure returns false.
        /// </summary>
        public async Task<bool> UtilizeCoupon(string code, int id)
        {
            try
            {
                return await CommandServiceManager.UtilizeCoupon(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, id.ToString()), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, code, id);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return false;
            }
        }

        /// <summary>
        /// Hashes device id and shop token only; -1 marks a failed request.
        /// </summary>
        public async Task<int> GetOrderId()
        {
            try
            {
                return await CommandServiceManager.GetOrderId(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return -1;
            }
        }

        /// <summary>
        /// containerName is hashed after device id and shop token; null marks failure.
        /// </summary>
        public async Task<AzureContainerSas> GetAzureContainerSas(string containerName)
        {
            try
            {
                return await CommandServiceManager.GetAzureContainerSas(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, containerName), Factory.DeviceInstance.DeviceId(), ConfigurationManager.Instance.ShopToken, containerName);
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        /// <summary>
        /// Unlike the container variant, the hash and the request here use only the device id, with
        /// no shop token.
        /// </summary>
        public async Task<AzureContainerSas> GetAzureResourceContainerSas()
        {
            try
            {
                return await CommandServiceManager.GetAzureResourceContainerSas(Crypto.CalculateHash(Factory.DeviceInstance.DeviceId()), Factory.DeviceInstance.DeviceId());
            }
            catch (Exception)
            {
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Property-name strings for change subscribers; the first three equal the names the
        /// setters below pass to Set, so renaming one of those properties means updating both.
        /// </summary>
        public static string FullConfigPropertyName = "FullConfiguration";
        public static string IsSuccessPropertyName = "Connected";
        public static string ExceptionPropertyName = "Exception";
        public static string EventRegistrationPropertyName = "EventRegistration";
        public static string FreePrintsLeftInfoPropertyName = "FreePrintsLeftInfo";
        public static string FreePrintsLeftInfoVisibilityPropertyName = "FreePrintsLeftInfoVisibility";




        #region *** public members             ***
        /// <summary>
        /// Protocol string from the last successful registration, empty after a failed one.
        /// </summary>
        private string netProtocol;
        public string NetProtocol
        {
            get { return netProtocol; }
            set { Set<string>(ref netProtocol, value, "NetProtocol"); }
        }

        /// <summary>
        /// Result of the last SetDeviceRegistration call; false until one has run.
        /// </summary>
        private bool connected;
        public bool Connected
        {
            get { return connected; }
            set { Set<bool>(ref connected, value, "Connected"); }
        }

        /// <summary>
        /// Last error from a request method or copied from a registration reply; later failures and
        /// each registration reply overwrite it.
        /// </summary>
        private Exception exception;
        public Exception Exception
        {
            get { return exception; }
            set { Set<Exception>(ref exception, value, "Exception"); }
        }

        /// <summary>
        /// Set even for failed replies, so WrongShopId can read the rejection details.
        /// </summary>
        private DeviceRegistration deviceRegistration;
        public DeviceRegistration DeviceRegistration
        {
            get { return deviceRegistration; }
            set { Set<DeviceRegistration>(ref deviceRegistration, value, "DeviceRegistration"); }
        }

        /// <summary>
        /// Last shop configuration received; the private setter is used only by
        /// SetDeviceRegistration.
        /// </summary>
        private ShopConfig fullConfiguration;
        public ShopConfig FullConfiguration
        {
            get { return fullConfiguration; }
            private set { Set<ShopConfig>(ref fullConfiguration, value, "FullConfiguration"); }
        }


        /// <summary>
        /// True only when a registration exists, was not accepted and gives WRONG_SHOP_ID as the
        /// reason; before any registration it is false.
        /// </summary>
        public bool WrongShopId
        {
            get
            {
                return DeviceRegistration != null && DeviceRegistration.Accepted == false && DeviceRegistration.RejectionReason == CommandService.RejectionReason.WRONG_SHOP_ID;
            }
        }
        #endregion
    }
}
