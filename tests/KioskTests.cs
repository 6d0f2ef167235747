/*
 * Calls the kiosk command service through CommandServiceManager on a local server, and checks shop
 * registration, order numbering, e-mail patterns and the encrypted connection settings. Each call
 * carries a hash made by the app's own hash function over the device id, the shop token and, for
 * GetShop, the device fields. The constructor points the shared manager at the server again before
 * every test, because xUnit builds a new instance of the class for each test.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.CosmosDb.Helpers;
using Platform.Service;
using Platform.Service.CommandService;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// Through CommandServiceManager, with the app's hash (Crypto.CalculateHash), against the kiosk stand-in (stubs/KioskServer, KIOSK_SERVER or 127.0.0.1:6091).
	public class KioskTests
	{
		/// <summary>
		/// Device id sent with every call and the first value of every hash. The decryption
		/// password in the connection-settings test is also built from it.
		/// </summary>
		const string Device = "kiosk-test-device";

		public KioskTests()
		{
			CommandServiceManager.Initialize("127.0.0.1:6091", "ALVARIX");
		}

		/// <summary>
		/// Uses the app's own hash function, so each request carries the hash the app would send
		/// for the same values.
		/// </summary>
		static string hash(params string[] values)
		{
			return MobilePhotoKiosk.HelperClass.Crypto.CalculateHash(values);
		}

		// As ServerManager.EstablishConnectionToServer (002).
		static Task<GetConfigurationResult> getShop(string shopToken)
		{
			// The hash below is built from these properties of di, so changing a value here
			// changes both the request and its hash together.
			var di = new DeviceInfo
			{
				UILanguageCode = "en", HardwareID = Device, AppVersion = "1.0.0", DeviceName = "Test", OsVersion = "10", Platform = "Android",
				ScreenSize = new Size { Width = 1080, Height = 1920 }, UserName = "Test", SupportedNetProtocols = new ObservableCollection<string> { "1.0.0.0" }
			};
			// The hash list starts with the device id and the shop token, then follows the
			// DeviceInfo fields, with the screen size given as the strings "1080" and "1920".
			return CommandServiceManager.GetShop(hash(Device, shopToken, di.UILanguageCode, di.HardwareID, di.AppVersion, di.DeviceName, di.OsVersion, di.Platform, di.ScreenSize.Width.ToString(), di.ScreenSize.Height.ToString(), di.UserName),
				Device, shopToken, di, 0);
		}

		[Fact]
		public async Task KnownShopConfigurationArrivesWithWorkstationsAndProducts()
		{
			// Token "1000" is the shop the local server knows. The other tests use it too.
			var result = await getShop("1000");

			Assert.True(result.IsSuccess);
			var config = result.DeviceRegistration.ShopConfiguration;
			Assert.Equal("1000", config.Id);
			// The timestamp is read as DateTime ticks and must lie within the last 30 minutes.
			Assert.True(new DateTime(config.LastServerRespondTimeStamp) > DateTime.Now.AddMinutes(-30));
			Assert.Contains(config.WorkStations, w => w.IsMelnoLiaHosted);
			// Single requires exactly one workstation that is not hosted, besides at least one
			// hosted one.
			var ftp = config.WorkStations.Single(w => !w.IsMelnoLiaHosted);
			Assert.False(string.IsNullOrEmpty(ftp.DestinationIp));
			// The first Group of the first workstation is taken as the print group. Its first
			// product needs several price tiers and an option with items.
			var prints = config.WorkStations.First().Items.OfType<Group>().First();
			var product = prints.Items.OfType<Product>().First();
			Assert.True(product.Prices.Count > 1);
			Assert.NotEmpty(product.Options.First().Items);
			Assert.True(prints.MinimalGroupPrice > 0);
		}

		[Fact]
		public async Task UnknownTokenIsRejected()
		{
			var result = await getShop("no-such-shop");

			Assert.False(result.IsSuccess);
			Assert.False(result.DeviceRegistration.Accepted);
			Assert.Equal(RejectionReason.WRONG_SHOP_ID, result.DeviceRegistration.RejectionReason);
		}

		[Fact]
		public async Task OrderIdCountsUpAndAFailedCallLeavesItsException()
		{
			// Two calls in a row must return consecutive numbers, so no other client may take an
			// order id between them.
			var first = await CommandServiceManager.GetOrderId(hash(Device, "1000"), Device, "1000");
			var second = await CommandServiceManager.GetOrderId(hash(Device, "1000"), Device, "1000");
			Assert.Equal(first + 1, second);

			// A wrong hash must make the call fail with a FaultException, and the manager keeps
			// that same exception object in LastException.
			var error = await Assert.ThrowsAnyAsync<FaultException>(() => CommandServiceManager.GetOrderId("wrong", Device, "1000"));
			Assert.Same(error, CommandServiceManager.LastException);
		}

		[Fact]
		public async Task EmailPatternsArriveAsStrings()
		{
			var patterns = await CommandServiceManager.GetEmailValidationPatterns(hash(Device, "1000"), Device, "1000");

			Assert.NotEmpty(patterns);
			// Each pattern is used as a regular expression that must accept an ordinary address.
			// The first pattern must also reject the same text without an at sign.
			Assert.All(patterns, p => Assert.Matches(p, "anna@photo.example"));
			Assert.DoesNotMatch(patterns[0], "anna.photo.example");
		}

		[Fact]
		public async Task ConnectionSettingsDecryptWithTheDeviceKey()
		{
			// The server returns binary data that only the matching password can turn back into
			// settings.
			var data = await CommandServiceManager.GetConnectionString(hash(Device, "1000"), Device, "1000");

			// As CosmoManager.Initialize (002).
			var settings = UniversalSerializers.FromBinaryEncryptedJson<AlvarixCosmosConnectionSettings>(data, "<KEY_PREFIX>" + Device + "<KEY_SUFFIX>",
				new Newtonsoft.Json.JsonSerializerSettings { DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore });
			Assert.StartsWith("http://", settings.AccountEndpoint);
			// These are the same values a freshly built settings object carries in LibraryTests.
			Assert.Equal("PixelDB", settings.DatabaseId);
			Assert.Equal("AlvarixOrders", settings.OrdersCollectionId);
		}
	}
}
