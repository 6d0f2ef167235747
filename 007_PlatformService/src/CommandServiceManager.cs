/*
 * Wraps the kiosk web service's Begin/End operation pairs as tasks over one shared WCF channel
 * built by Initialize. Every operation passes through call, which records any failure in
 * LastException and rethrows it; a few operations then map failure or a null reply to a fixed
 * result instead of throwing. Initialize must run before any operation, and each caller supplies
 * the hash and hardware id per request.
 */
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
		/// <summary>
		/// Replaced together on each Initialize call.
		/// </summary>
		private static ChannelFactory<IAlvarixMobileService> factory;
		private static IAlvarixMobileService service;
		private static string apkId;

		/// <summary>
		/// Holds the latest failure from any operation, including ones whose wrapper then swallows
		/// it.
		/// </summary>
		public static Exception LastException { get; private set; }

		public static void Initialize(string ipAddress, string apkId)
		{
			// A non-blank KIOSK_SERVER environment variable overrides the given address.
			var address = Environment.GetEnvironmentVariable("KIOSK_SERVER");
			if (!string.IsNullOrWhiteSpace(address))
				ipAddress = address;

			CommandServiceManager.apkId = apkId;
			// Size limits and reader quotas are raised to their maximum so large replies such as
			// image bytes are not rejected; sends and receives time out after 60 seconds.
			var binding = new BasicHttpBinding
			{
				MaxReceivedMessageSize = int.MaxValue,
				MaxBufferSize = int.MaxValue,
				SendTimeout = TimeSpan.FromSeconds(60),
				ReceiveTimeout = TimeSpan.FromSeconds(60),
			};
			binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;

			// ipAddress is inserted as written, so a host:port value also works.
			factory = new ChannelFactory<IAlvarixMobileService>(binding, new EndpointAddress("http://" + ipAddress + "/AlvarixMobileService.svc"));
			service = factory.CreateChannel();
		}

		// A call ends on the channel it began on, though Initialize may replace the channel meanwhile.
		private static async Task<T> call<T>(Func<IAlvarixMobileService, AsyncCallback, object, IAsyncResult> begin, Func<IAlvarixMobileService, IAsyncResult, T> end)
		{
			// Copied before awaiting; before Initialize this is null and the call fails.
			var channel = service;
			try
			{
				// FromAsync starts the Begin call and completes the task when End returns or
				// throws.
				return await Task<T>.Factory.FromAsync((cb, st) => begin(channel, cb, st), r => end(channel, r), null);
			}
			catch (Exception ex)
			{
				LastException = ex;
				// Rethrown unchanged, so callers see the same exception that LastException holds.
				throw;
			}
		}

		public static Task<string> Ping(string hash, string hardwareId)
		{
			// Plain operations like this one let the exception from call reach the caller.
			return call((s, cb, st) => s.BeginTestPingMethod(hash, apkId, hardwareId, cb, st), (s, r) => s.EndTestPingMethod(r));
		}

		public static async Task<AppVersionCheck> CheckForUpdate(string hash, string platform, string appVersion)
		{
			try
			{
				return await call((s, cb, st) => s.BeginUpdateCheck(hash, apkId, platform, appVersion, cb, st), (s, r) => s.EndUpdateCheck(r));
			}
			catch (Exception)
			{
				// Any failure, not only a network one, is reported as NoConnection.
				return AppVersionCheck.NoConnection;
			}
		}

		public static Task<ObservableCollection<ShortShopInfo>> GetAllShops(string hash, string hardwareId)
		{
			return call((s, cb, st) => s.BeginGetAllShops(hash, apkId, hardwareId, cb, st), (s, r) => s.EndGetAllShops(r));
		}

		public static async Task<GetConfigurationResult> GetShop(string hash, string hardwareId, string shopToken, DeviceInfo deviceInfo, int localConfigVersion)
		{
			try
			{
				var registration = await call((s, cb, st) => s.BeginGetShop(hash, apkId, hardwareId, shopToken, deviceInfo, localConfigVersion, cb, st), (s, r) => s.EndGetShop(r));
				// A rejected registration still comes back in DeviceRegistration, so its
				// RejectionReason stays readable; a null reply counts as failure.
				return new GetConfigurationResult { IsSuccess = registration != null && registration.Accepted, DeviceRegistration = registration };
			}
			catch (Exception ex)
			{
				// Failures are returned in the result rather than thrown.
				return new GetConfigurationResult { IsSuccess = false, Exception = ex };
			}
		}

		public static Task<byte[]> GetImageFromResource(string hash, string hardwareId, string shopToken, Guid id)
		{
			return call((s, cb, st) => s.BeginGetImageFromResource(hash, apkId, hardwareId, shopToken, id, cb, st), (s, r) => s.EndGetImageFromResource(r));
		}

		public static Task<string> GetHtmlTemplate(string hash, string hardwareId, string shopNumber, string languageIsoCode, string templateName)
		{
			return call((s, cb, st) => s.BeginGetHtmlTemplate(hash, apkId, hardwareId, shopNumber, languageIsoCode, templateName, cb, st), (s, r) => s.EndGetHtmlTemplate(r));
		}

		public static Task<byte[]> GetConnectionString(string hash, string hardwareId, string shopNumber)
		{
			return call((s, cb, st) => s.BeginGetClientConnectionString(hash, apkId, hardwareId, shopNumber, cb, st), (s, r) => s.EndGetClientConnectionString(r));
		}

		public static async Task<string[]> GetEmailValidationPatterns(string hash, string hardwareId, string shopNumber)
		{
			var patterns = await call((s, cb, st) => s.BeginGetEmailValidationPatterns(hash, apkId, hardwareId, shopNumber, cb, st), (s, r) => s.EndGetEmailValidationPatterns(r));
			// A null reply becomes an empty array, so callers need not check for null.
			return patterns == null ? new string[0] : patterns.ToArray();
		}

		public static Task<string> UtilizeLicense(string hash, string hardwareId, string shopNumber, string orderId, Guid salesChannelId, int fileQuantity, bool isAutoRenew)
		{
			return call((s, cb, st) => s.BeginUtilizeLicense(hash, apkId, hardwareId, shopNumber, orderId, salesChannelId, fileQuantity, isAutoRenew, cb, st), (s, r) => s.EndUtilizeLicense(r));
		}

		public static Task<bool> SendEmail(string hash, string hardwareId, string shopNumber, string orderId, string languageIsoCode, Guid salesChannelId)
		{
			return call((s, cb, st) => s.BeginSendEmail(hash, apkId, hardwareId, shopNumber, orderId, languageIsoCode, salesChannelId, cb, st), (s, r) => s.EndSendEmail(r));
		}

		public static Task<bool> UtilizeCoupon(string hash, string hardwareId, string shopNumber, string code, int id)
		{
			return call((s, cb, st) => s.BeginUtilizeCoupon(hash, apkId, hardwareId, shopNumber, code, id, cb, st), (s, r) => s.EndUtilizeCoupon(r));
		}

		public static Task<int> GetOrderId(string hash, string hardwareId, string shopToken)
		{
			return call((s, cb, st) => s.BeginGetOrderId(hash, apkId, hardwareId, shopToken, cb, st), (s, r) => s.EndGetOrderId(r));
		}

		public static Task<AzureContainerSas> GetAzureContainerSas(string hash, string hardwareId, string shopToken, string containerName)
		{
			// Maps to the service's CreateAzureContainer operation, which returns the container's
			// storage address and token.
			return call((s, cb, st) => s.BeginCreateAzureContainer(hash, apkId, hardwareId, shopToken, containerName, cb, st), (s, r) => s.EndCreateAzureContainer(r));
		}

		public static Task<AzureContainerSas> GetAzureResourceContainerSas(string hash, string hardwareId)
		{
			return call((s, cb, st) => s.BeginGetAzureResourceContainer(hash, apkId, hardwareId, cb, st), (s, r) => s.EndGetAzureResourceContainer(r));
		}

		public static Task<ObservableCollection<CouponCode>> GetCouponCodes(string hash, string hardwareId, string shopNumber, Guid stationId)
		{
			return call((s, cb, st) => s.BeginGetCoupons(hash, apkId, hardwareId, shopNumber, stationId, cb, st), (s, r) => s.EndGetCoupons(r));
		}
	}
}
