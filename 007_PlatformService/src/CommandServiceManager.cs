#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

using Platform.Service.CommandService;

#endregion

namespace Platform.Service
{
	/// <summary>
	/// Client of the kiosk service (IAlvarixMobileService): one member per call, the apk id given to Initialize passed on.
	/// </summary>
	public static class CommandServiceManager
	{
		private static ChannelFactory<IAlvarixMobileService> factory;
		private static IAlvarixMobileService service;
		private static string apkId;

		public static Exception LastException { get; private set; }

		public static void Initialize(string ipAddress, string apkId)
		{
			var address = Environment.GetEnvironmentVariable("KIOSK_SERVER");
			if (!string.IsNullOrWhiteSpace(address))
				ipAddress = address;

			CommandServiceManager.apkId = apkId;
			var binding = new BasicHttpBinding
			{
				MaxReceivedMessageSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				SendTimeout = TimeSpan.FromSeconds(60),
				ReceiveTimeout = TimeSpan.FromSeconds(60),
			};
			binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;

			factory?.Abort();
			factory = new ChannelFactory<IAlvarixMobileService>(binding, new EndpointAddress("http://" + ipAddress + "/AlvarixMobileService.svc"));
			service = factory.CreateChannel();
		}

		private static async Task<T> call<T>(Func<AsyncCallback, object, IAsyncResult> begin, Func<IAsyncResult, T> end)
		{
			try
			{
				return await Task<T>.Factory.FromAsync(begin, end, null);
			}
			catch (Exception ex)
			{
				LastException = ex;
				throw;
			}
		}

		public static Task<string> Ping(string hash, string hardwareId)
		{
			return call((cb, st) => service.BeginTestPingMethod(hash, apkId, hardwareId, cb, st), r => service.EndTestPingMethod(r));
		}

		public static async Task<AppVersionCheck> CheckForUpdate(string hash, string platform, string appVersion)
		{
			try
			{
				return await call((cb, st) => service.BeginUpdateCheck(hash, apkId, platform, appVersion, cb, st), r => service.EndUpdateCheck(r));
			}
			catch (Exception)
			{
				return AppVersionCheck.NoConnection;
			}
		}

		public static Task<ObservableCollection<ShortShopInfo>> GetAllShops(string hash, string hardwareId)
		{
			return call((cb, st) => service.BeginGetAllShops(hash, apkId, hardwareId, cb, st), r => service.EndGetAllShops(r));
		}

		public static async Task<GetConfigurationResult> GetShop(string hash, string hardwareId, string shopToken, DeviceInfo deviceInfo, int localConfigVersion)
		{
			try
			{
				var registration = await call((cb, st) => service.BeginGetShop(hash, apkId, hardwareId, shopToken, deviceInfo, localConfigVersion, cb, st), r => service.EndGetShop(r));
				return new GetConfigurationResult { IsSuccess = registration != null && registration.Accepted, DeviceRegistration = registration };
			}
			catch (Exception ex)
			{
				return new GetConfigurationResult { IsSuccess = false, Exception = ex };
			}
		}

		public static Task<byte[]> GetImageFromResource(string hash, string hardwareId, string shopToken, Guid id)
		{
			return call((cb, st) => service.BeginGetImageFromResource(hash, apkId, hardwareId, shopToken, id, cb, st), r => service.EndGetImageFromResource(r));
		}

		public static Task<string> GetHtmlTemplate(string hash, string hardwareId, string shopNumber, string languageIsoCode, string templateName)
		{
			return call((cb, st) => service.BeginGetHtmlTemplate(hash, apkId, hardwareId, shopNumber, languageIsoCode, templateName, cb, st), r => service.EndGetHtmlTemplate(r));
		}

		public static Task<byte[]> GetConnectionString(string hash, string hardwareId, string shopNumber)
		{
			return call((cb, st) => service.BeginGetClientConnectionString(hash, apkId, hardwareId, shopNumber, cb, st), r => service.EndGetClientConnectionString(r));
		}

		public static async Task<string[]> GetEmailValidationPatterns(string hash, string hardwareId, string shopNumber)
		{
			var patterns = await call((cb, st) => service.BeginGetEmailValidationPatterns(hash, apkId, hardwareId, shopNumber, cb, st), r => service.EndGetEmailValidationPatterns(r));
			return patterns == null ? new string[0] : patterns.ToArray();
		}

		public static Task<string> UtilizeLicense(string hash, string hardwareId, string shopNumber, string orderId, Guid salesChannelId, int fileQuantity, bool isAutoRenew)
		{
			return call((cb, st) => service.BeginUtilizeLicense(hash, apkId, hardwareId, shopNumber, orderId, salesChannelId, fileQuantity, isAutoRenew, cb, st), r => service.EndUtilizeLicense(r));
		}

		public static Task<bool> SendEmail(string hash, string hardwareId, string shopNumber, string orderId, string languageIsoCode, Guid salesChannelId)
		{
			return call((cb, st) => service.BeginSendEmail(hash, apkId, hardwareId, shopNumber, orderId, languageIsoCode, salesChannelId, cb, st), r => service.EndSendEmail(r));
		}

		public static Task<bool> UtilizeCoupon(string hash, string hardwareId, string shopNumber, string code, int id)
		{
			return call((cb, st) => service.BeginUtilizeCoupon(hash, apkId, hardwareId, shopNumber, code, id, cb, st), r => service.EndUtilizeCoupon(r));
		}

		public static Task<int> GetOrderId(string hash, string hardwareId, string shopToken)
		{
			return call((cb, st) => service.BeginGetOrderId(hash, apkId, hardwareId, shopToken, cb, st), r => service.EndGetOrderId(r));
		}

		public static Task<AzureContainerSas> GetAzureContainerSas(string hash, string hardwareId, string shopToken, string containerName)
		{
			return call((cb, st) => service.BeginCreateAzureContainer(hash, apkId, hardwareId, shopToken, containerName, cb, st), r => service.EndCreateAzureContainer(r));
		}

		public static Task<AzureContainerSas> GetAzureResourceContainerSas(string hash, string hardwareId)
		{
			return call((cb, st) => service.BeginGetAzureResourceContainer(hash, apkId, hardwareId, cb, st), r => service.EndGetAzureResourceContainer(r));
		}

		public static Task<ObservableCollection<CouponCode>> GetCouponCodes(string hash, string hardwareId, string shopNumber, Guid stationId)
		{
			return call((cb, st) => service.BeginGetCoupons(hash, apkId, hardwareId, shopNumber, stationId, cb, st), r => service.EndGetCoupons(r));
		}
	}
}
