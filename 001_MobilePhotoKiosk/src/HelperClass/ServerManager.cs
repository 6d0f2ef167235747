/*
 * Wraps the remote command service. Each request method takes the device ID, and for most requests
 * also the shop token from ConfigurationManager, hashes those values with Crypto.CalculateHash,
 * awaits the matching CommandServiceManager call and turns any exception into a fallback value.
 * Static Initialize must run before the requests. EstablishConnectionToServer passes the
 * registration result to SetDeviceRegistration, which fills the observable properties. The
 * NetProtocol set there is what ServerConnectivityChecker waits for before it pings. Property
 * setters go through the inherited Set helper.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MelnoLia.Forms;
using Platform.Service;
using Platform.Service.CommandService;
using StringResources = MobilePhotoKiosk.Languages.Language;
using System.Runtime.CompilerServices;
using MobilePhotoKiosk.Models;
using MelnoLia.Forms.Interfaces;
using MobilePhotoKiosk.Interfaces.ViewModels;
using Plugin.Settings;

namespace MobilePhotoKiosk.HelperClass
{
    public class ServerManager : ObservableObject
    {
        /// <summary>
        /// Nothing in this class reads this constant; it is shown as the server address in the
        /// system info text.
        /// </summary>
        public const string ALVARIX_SERVER_IP = "kiosk-server.example:6091";

        #region Singleton
        private static ServerManager instance;

        /// <summary>
        /// Creates the shared instance on first read, with no locking around the check.
        /// </summary>
        public static ServerManager Instance
        {
            get
            {
                instance = instance ?? new ServerManager();
                return instance;
            }
        }
        #endregion

        #region Variables

        private ShopConfig fullConfiguration;
        private bool connected;
        private Exception exception;
        private DeviceRegistration deviceRegistration;
        private string netProtocol;
        /// <summary>
        /// Starts as an empty array, so EmailValidationPatterns is not null before
        /// SetEmailValidationPatterns completes.
        /// </summary>
        private string[] emailValidationPatterns = new string[] { };
        private string shopId;

        #endregion

        #region Properties Names

        /// <summary>
        /// Names that listeners can compare with changed-property names. The first three match
        /// properties of this class.
        /// </summary>
        public static string FullConfigPropertyName = "FullConfiguration";
        public static string IsSuccessPropertyName = "Connected";
        public static string ExceptionPropertyName = "Exception";
        public static string EventRegistrationPropertyName = "EventRegistration";
        public static string FreePrintsLeftInfoPropertyName = "FreePrintsLeftInfo";
        public static string FreePrintsLeftInfoVisibilityPropertyName = "FreePrintsLeftInfoVisibility";

        #endregion

        #region Methods

        #region Business logic

        /// <summary>
        /// Initializes communication with server.
        /// Must be called when application starts, before other commands are send to server.
        /// </summary>
        public static void Initialize(string ipAddress, string apkId)
        {
            // Only forwards to the command service and leaves this object's state untouched.
            CommandServiceManager.Initialize(ipAddress, apkId);
        }

        /// <summary>
        /// Expects a non-null result; a null one throws at the first line. On failure NetProtocol
        /// becomes empty, which stops the connectivity checker from pinging, and Exception is
        /// overwritten even with null. FullConfiguration is replaced only when the call succeeded
        /// and carries a shop configuration, so otherwise the previous configuration stays.
        /// </summary>
        public void SetDeviceRegistration(GetConfigurationResult er)
        {
            Connected = er.IsSuccess;
            NetProtocol = Connected ? er.DeviceRegistration.NetPrototocol : "";
            Exception = er.Exception;

            DeviceRegistration = er.DeviceRegistration;

            if (Connected && DeviceRegistration.ShopConfiguration != null)
                FullConfiguration = DeviceRegistration.ShopConfiguration;
        }

        /// <summary>
        /// Updates only the success flag and the error. NetProtocol, DeviceRegistration and
        /// FullConfiguration keep their earlier values.
        /// </summary>
        public void SetDeviceRegistration(bool isSuccess, Exception ex)
        {
            Connected = isSuccess;
            Exception = ex;
        }

        #endregion

        #region Service

        /// <summary>
        /// Fetches short info about all shops available for this device.
        /// </summary>
        /// <returns>Returns list of shops, null if any exception occured</returns>
        public async Task<ObservableCollection<ShortShopInfo>> GetAllShops()
        {
            // The hash covers the hardware ID alone. On failure the caught exception, not
            // CommandServiceManager.LastException, is stored, and null is returned.
            try
            {
                string hardwareId = Factory.DeviceInstance.DeviceId();
                string hash = Crypto.CalculateHash(hardwareId);
                ObservableCollection<ShortShopInfo> updateResult = await CommandServiceManager.GetAllShops(hash, hardwareId);

                return updateResult;
            }
            catch (Exception ex)
            {
                Exception = ex;
                return null;
            }
        }

        /// <summary>
        /// Checks if new app is available for download.
        /// </summary>
        /// <returns>Returns version check result, -1 if any exception occured^</returns>
        public async Task<AppVersionCheck> CheckForUpdate()
        {
            // The hash covers platform then version, in the same order they are sent. Any error
            // maps to AppVersionCheck.Error and leaves Exception unchanged.
            try
            {
                string appVersion = Factory.ApplicationInfoInstance.AppVersion();
                string platform = Factory.DeviceInstance.Platform();
                string hash = Crypto.CalculateHash(platform, appVersion);
                AppVersionCheck updateResult = await CommandServiceManager.CheckForUpdate(hash, platform, appVersion);

                return updateResult;
            }
            catch (Exception)
            {
                return AppVersionCheck.Error;
            }
        }

        /// <summary>
        /// Fetches configuration from server, sets event registration if provided token and event id are correct.
        /// </summary>
        /// <returns>New configuration version. -1 if any error occured.</returns>
        public async Task<int> EstablishConnectionToServer(int localConfigVersion)
        {
            try
            { 
                DeviceInfo dInfo = new DeviceInfo
                {
                    UILanguageCode = Factory.DeviceInstance.PreferredLanguageCode(StringResources.SupportedLanguages, "en"),
                    HardwareID = Factory.DeviceInstance.DeviceId(),
                    AppVersion = Factory.ApplicationInfoInstance.AppVersion(),
                    DeviceName = Factory.DeviceInstance.DeviceName(),
                    OsVersion = Factory.DeviceInstance.OSVersion(),
                    Platform = Factory.DeviceInstance.Platform(),
                    ScreenSize = new Size
                    {
                        Width = Factory.DeviceInstance.ScreenPhisicalWidth,
                        Height = Factory.DeviceInstance.ScreenPhisicalHeight
                    },
                    UserName = Factory.DeviceInstance.DeviceName(),
                    SupportedNetProtocols = new ObservableCollection<string>
                    {
                        "1.0.0.0"
                    }
                };
                // Hashes the device ID, the shop token and then each DeviceInfo field in the order
                // listed here, with width and height as strings. The protocol list is left out of
                // the hash.
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                    ConfigurationManager.Instance.ShopToken,
                                                    dInfo.UILanguageCode,
                                                    dInfo.HardwareID,
                                                    dInfo.AppVersion,
                                                    dInfo.DeviceName,
                                                    dInfo.OsVersion,
                                                    dInfo.Platform,
                                                    dInfo.ScreenSize.Width.ToString(),
                                                    dInfo.ScreenSize.Height.ToString(),
                                                    dInfo.UserName);
                // The local configuration version travels with the request alongside the device
                // description.
                GetConfigurationResult registerToEventResult = await CommandServiceManager.GetShop(hash, Factory.DeviceInstance.DeviceId(),
                                                                                    ConfigurationManager.Instance.ShopToken,
                                                                                    dInfo, localConfigVersion);

                // Applies the result to the shared Instance rather than to this object. A null
                // result throws here and ends in the catch.
                Instance.SetDeviceRegistration(registerToEventResult);

                // Returns the server's configuration version on success. For example, a successful
                // result carrying version 7 returns 7, while a rejected one returns -1 after
                // NetProtocol has been cleared.
                return registerToEventResult != null && registerToEventResult.IsSuccess ? registerToEventResult.DeviceRegistration.DBConfigVersion : -1;
            }
            catch (Exception ex)
            {
                // Exceptions give -1 without recording them in Exception.
                return -1;
            }
        }

        public async Task<byte[]> GetImageFromResource(Guid id)
        {
            try
            {
                // The resource ID is hashed as its string form, after the device ID and the shop
                // token.
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                    ConfigurationManager.Instance.ShopToken, id.ToString());
                byte[] fResult = await CommandServiceManager.GetImageFromResource(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken, id);

                return fResult;
            }
            catch (Exception ex)
            {
                // Records the service's last exception rather than the caught one, and returns
                // null.
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        public async Task<string> GetHtmlTemplate(string languageIso, string templateName)
        {
            try
            {
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                    ConfigurationManager.Instance.ShopToken, languageIso, templateName);
                string fResult = await CommandServiceManager.GetHtmlTemplate(hash,
                                                                            Factory.DeviceInstance.DeviceId(),
                                                                            ConfigurationManager.Instance.ShopToken,
                                                                            languageIso, templateName);

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                // An empty string on failure; only Exception tells it apart from an empty
                // template.
                return string.Empty;
            }
        }

        public async Task<byte[]> GetConnectionString()
        {
            try
            {
                // Hashes only the device ID and the shop token, which are also the only values
                // sent.
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken);
                byte[] fResult = await CommandServiceManager.GetConnectionString(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken);

                return fResult;
            }
            catch (Exception ex)
            {
                // Returns null on failure and records the service's last exception.
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        /// <summary>
        /// Returns before the request finishes, so the patterns may still hold the previous array
        /// when the caller continues. On failure the previous array is kept.
        /// </summary>
        public async void SetEmailValidationPatterns()
        {
            try
            {
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken);
                emailValidationPatterns = await CommandServiceManager.GetEmailValidationPatterns(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken);
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
            }
        }

        public async Task<string> UtilizeLicense(string orderId, Guid salesChannelId, int fileQuantity, bool isAutoRenew)
        {
            try
            {
                // The hash takes the order ID, the Guid, the count and the flag as strings, in the
                // order they are sent. The flag hashes as "True" or "False".
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken,
                                                   orderId, salesChannelId.ToString(), fileQuantity.ToString(), isAutoRenew.ToString());
                string fResult = await CommandServiceManager.UtilizeLicense(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken,
                                                            orderId, salesChannelId, fileQuantity, isAutoRenew);

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                // Failure yields an empty string, with the service's last exception stored.
                return string.Empty;
            }
        }

        public async Task<bool> SendEmail(string orderId, string languageIsoCode, Guid salesChannelId)
        {
            try
            {
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken,
                                                   orderId, languageIsoCode, salesChannelId.ToString());
                bool fResult = await CommandServiceManager.SendEmail(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken,
                                                            orderId, languageIsoCode, salesChannelId);

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                // Failure yields false, the same value as an unsuccessful send, so Exception is
                // the only way to tell them apart.
                return false;
            }
        }

        public async Task<int> GetOrderId()
        {
            try
            {
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken);
                int fResult = await CommandServiceManager.GetOrderId(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken);

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                // Failure yields -1, with the service's last exception stored.
                return -1;
            }
        }

        public async Task<AzureContainerSas> GetAzureContainerSas(string containerName)
        {
            try
            {
                // The container name is hashed after the device ID and the shop token.
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId(),
                                                   ConfigurationManager.Instance.ShopToken, containerName);
                AzureContainerSas fResult = await CommandServiceManager.GetAzureContainerSas(hash,
                                                            Factory.DeviceInstance.DeviceId(),
                                                            ConfigurationManager.Instance.ShopToken, containerName);

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                // Returns null on failure and records the service's last exception.
                return null;
            }
        }

        public async Task<AzureContainerSas> GetAzureResourceContainerSas()
        {
            try
            {
                // Hashes and sends only the device ID, without the shop token.
                string hash = Crypto.CalculateHash(Factory.DeviceInstance.DeviceId());
                AzureContainerSas fResult = await CommandServiceManager.GetAzureResourceContainerSas(hash, Factory.DeviceInstance.DeviceId());

                return fResult;
            }
            catch (Exception ex)
            {
                Exception = CommandServiceManager.LastException;
                return null;
            }
        }

        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Empty unless the last full registration succeeded; the connectivity checker skips
        /// pinging while this is blank.
        /// </summary>
        public string NetProtocol {
            get { return netProtocol; }
            set { Set(ref netProtocol, value); }
        }
        public bool Connected
        {
            get { return connected; }
            set { Set(ref connected, value); }
        }

        public Exception Exception
        {
            get { return exception; }
            set { Set(ref exception, value); }
        }

        public DeviceRegistration DeviceRegistration
        {
            get { return deviceRegistration; }
            set { Set(ref deviceRegistration, value); }
        }

        public ShopConfig FullConfiguration
        {
            get { return fullConfiguration; }
            // Only SetDeviceRegistration changes it, and only with a non-null configuration.
            private set { Set(ref fullConfiguration, value); }
        }

        #region Calculated Properties
        public bool WrongShopId
        {
            // True only when a registration exists, was not accepted and gives WrongShopId as the
            // reason. With no registration it is false.
            get { return DeviceRegistration != null && 
                         !DeviceRegistration.Accepted &&
                         DeviceRegistration.RejectionReason == RejectionReason.WrongShopId; }
        }

        public string[] EmailValidationPatterns
        {
            get { return emailValidationPatterns; }
        }

        #endregion

        #endregion
    }
}
