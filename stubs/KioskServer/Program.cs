/*
 * Stand-in for the kiosk SOAP service that the app reaches through Platform.Service.CommandServiceManager
 * (contract IAlvarixMobileService, 007 ReferenceV2.cs). It answers every operation of the contract as
 * SOAP 1.1 at /AlvarixMobileService.svc, computed from the files in data/ (shops.json, templates/, resources/)
 * and from its state folder (order counters, coupon use, recorded e-mails).
 * Settings: BLOB_ENDPOINT, COSMOS_ENDPOINT, FTP_ADDRESS, KIOSK_STATE_DIR. UtilizeLicense is a licence server
 * call: this stand-in always refuses it.
 * Start: dotnet run --project stubs/KioskServer -- --urls http://127.0.0.1:6091
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.CosmosDb.Helpers;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Platform.Service.CommandService;

namespace KioskServer
{
	public class ShopData
	{
		public string Token { get; set; }
		public string Name { get; set; }
		public int DBConfigVersion { get; set; }
		public string FtpPassword { get; set; }
		public List<string> EmailValidationPatterns { get; set; }
		public List<CouponCode> Coupons { get; set; } = new List<CouponCode>();
		public ShopConfig Configuration { get; set; }
	}

	public class VersionData
	{
		public string Minimum { get; set; }
		public string Latest { get; set; }
	}

	public class ServerData
	{
		public List<string> NetProtocols { get; set; }
		public Dictionary<string, VersionData> Versions { get; set; }
		public string CosmosAccountKey { get; set; }
		public string CosmosDatabaseId { get; set; }
		public List<ShopData> Shops { get; set; }
	}

	public class ServerState
	{
		public Dictionary<string, int> OrderIds { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, int> CouponUse { get; set; } = new Dictionary<string, int>();
	}

	class SoapFault : Exception
	{
		public SoapFault(string message) : base(message) { }
	}

	// "$type": "Group" / "Product" in data/shops.json names a type of Platform.Service.CommandService.
	class ContractBinder : DefaultSerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return typeof(Item).Assembly.GetType("Platform.Service.CommandService." + typeName) ?? base.BindToType(assemblyName, typeName);
		}
	}

	public class Kiosk
	{
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string ServiceNs = "http://tempuri.org/";
		// The same texts as the app's Crypto and CosmoManager (002).
		const string HashSalt = "<HASH_SALT>";
		const string AesPassword = "<AES_PASSWORD>";
		const string KeyPrefix = "<KEY_PREFIX>";
		const string KeySuffix = "<KEY_SUFFIX>";

		// Values of each operation that the app hashes, in its order (GetShop adds the device info).
		static readonly Dictionary<string, string[]> hashed = new Dictionary<string, string[]>
		{
			["TestPingMethod"] = new[] { "text" },
			["UpdateCheck"] = new[] { "platform", "appVersion" },
			["GetAllShops"] = new[] { "hardwareId" },
			["GetShop"] = new[] { "hardwareId", "shopToken" },
			["GetImageFromResource"] = new[] { "hardwareId", "shopToken", "id" },
			["GetHtmlTemplate"] = new[] { "hardwareId", "shopNumber", "languageIsoCode", "templateName" },
			["GetClientConnectionString"] = new[] { "hardwareId", "shopNumber" },
			["GetEmailValidationPatterns"] = new[] { "hardwareId", "shopNumber" },
			["UtilizeLicense"] = new[] { "hardwareId", "shopNumber", "orderId", "salesChannelId", "fileQuantity", "isAutoRenew" },
			["SendEmail"] = new[] { "hardwareId", "shopNumber", "orderId", "languageIsoCode", "salesChannelId" },
			["UtilizeCoupon"] = new[] { "hardwareId", "shopNumber", "id" },
			["GetOrderId"] = new[] { "hardwareId", "shopToken" },
			["CreateAzureContainer"] = new[] { "hardwareId", "shopToken", "containerName" },
			["GetAzureResourceContainer"] = new[] { "hardwareId" },
			["GetCoupons"] = new[] { "hardwareId", "shopNumber", "stationId" },
		};

		readonly string dataDir;
		readonly string stateDir;
		readonly object stateLock = new object();

		public Kiosk(string dataDir, string stateDir)
		{
			this.dataDir = dataDir;
			this.stateDir = stateDir;
			Directory.CreateDirectory(Path.Combine(stateDir, "mails"));
		}

		static string setting(string name, string defaultValue)
		{
			var value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
		}

		ServerData loadData()
		{
			var settings = new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				MetadataPropertyHandling = MetadataPropertyHandling.ReadAhead,
				SerializationBinder = new ContractBinder(),
			};
			settings.Converters.Add(new StringEnumConverter());
			var data = JsonConvert.DeserializeObject<ServerData>(File.ReadAllText(Path.Combine(dataDir, "shops.json")), settings);

			var ftp = setting("FTP_ADDRESS", "127.0.0.2:2121").Split(':');
			foreach (var shop in data.Shops)
			{
				foreach (var station in shop.Configuration.WorkStations.Where(w => w.Url != null && w.Url.StartsWith("ftp://")))
				{
					var path = station.Url.Substring("ftp://".Length);
					path = path.Contains("/") ? path.Substring(path.IndexOf('/')) : "";
					station.Url = "ftp://" + ftp[0] + path;
					station.Port = ftp.Length > 1 ? int.Parse(ftp[1]) : 21;
					station.PasswordHash = encryptAes(shop.FtpPassword);
				}
			}
			return data;
		}

		ServerState loadState()
		{
			var file = Path.Combine(stateDir, "state.json");
			return File.Exists(file) ? JsonConvert.DeserializeObject<ServerState>(File.ReadAllText(file)) : new ServerState();
		}

		void saveState(ServerState state)
		{
			File.WriteAllText(Path.Combine(stateDir, "state.json"), JsonConvert.SerializeObject(state, Newtonsoft.Json.Formatting.Indented));
		}

		// The reverse of the app's Crypto.DecryptAes: AES-CBC, zero IV, key PBKDF2-SHA1 of the same texts.
		static byte[] encryptAes(string text)
		{
			if (text == null)
				return null;
			var key = Rfc2898DeriveBytes.Pbkdf2(AesPassword, Encoding.UTF8.GetBytes(HashSalt), 1000, HashAlgorithmName.SHA1, 32);
			using (var aes = Aes.Create())
			{
				aes.Key = key;
				return aes.EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[16], PaddingMode.PKCS7);
			}
		}

		static string calculateHash(IEnumerable<string> values)
		{
			var data = HashSalt + string.Join(";", values);
			return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data)));
		}

		public async Task Handle(HttpContext context)
		{
			string reply;
			try
			{
				var document = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted);
				var operation = document.Root.Element(XName.Get("Body", SoapNs)).Elements().First();
				reply = answer(operation);
			}
			catch (Exception ex)
			{
				context.Response.StatusCode = 500;
				reply = fault(ex is SoapFault ? "Client" : "Server", ex.Message);
			}
			context.Response.ContentType = "text/xml; charset=utf-8";
			await context.Response.WriteAsync(reply);
		}

		static string envelope(Action<XmlWriter> writeBody)
		{
			var sb = new StringBuilder();
			using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("s", "Envelope", SoapNs);
				writer.WriteStartElement("s", "Body", SoapNs);
				writeBody(writer);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			return sb.ToString();
		}

		static string result<T>(string operation, T value)
		{
			return envelope(writer =>
			{
				writer.WriteStartElement(operation + "Response", ServiceNs);
				new DataContractSerializer(typeof(T), operation + "Result", ServiceNs).WriteObject(writer, value);
				writer.WriteEndElement();
			});
		}

		static string fault(string code, string message)
		{
			return envelope(writer =>
			{
				writer.WriteStartElement("s", "Fault", SoapNs);
				writer.WriteStartElement("faultcode");
				writer.WriteQualifiedName(code, SoapNs);
				writer.WriteEndElement();
				writer.WriteElementString("faultstring", message);
				writer.WriteEndElement();
			});
		}

		static ShopData shopOf(ServerData data, string token)
		{
			return data.Shops.FirstOrDefault(s => s.Token == token) ?? throw new SoapFault(RejectionReason.ShopNoExist.ToString());
		}

		string answer(XElement operation)
		{
			var name = operation.Name.LocalName;
			string arg(string parameter) => (string)operation.Element(XName.Get(parameter, ServiceNs)) ?? "";

			DeviceInfo deviceInfo = null;
			var dInfo = operation.Element(XName.Get("dInfo", ServiceNs));
			if (dInfo != null && dInfo.Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")) == null)
				deviceInfo = (DeviceInfo)new DataContractSerializer(typeof(DeviceInfo), "dInfo", ServiceNs).ReadObject(dInfo.CreateReader());

			if (!hashed.TryGetValue(name, out var hashedNames))
				throw new SoapFault("Unknown operation " + name);
			var values = hashedNames.Select(arg).Select(v => v == "true" ? "True" : v == "false" ? "False" : v).ToList();
			if (name == "GetShop" && deviceInfo != null)
				values.AddRange(new[] { deviceInfo.UILanguageCode, deviceInfo.HardwareID, deviceInfo.AppVersion, deviceInfo.DeviceName, deviceInfo.OsVersion, deviceInfo.Platform,
					deviceInfo.ScreenSize?.Width.ToString(), deviceInfo.ScreenSize?.Height.ToString(), deviceInfo.UserName });
			var signed = calculateHash(values) == arg("hash");
			if (!signed && name != "GetShop")
				throw new SoapFault(RejectionReason.IncorrectSignature.ToString());

			var data = loadData();
			switch (name)
			{
				case "TestPingMethod":
					return result(name, arg("text") + " " + DateTimeOffset.Now.ToString("o"));
				case "UpdateCheck":
					return result(name, updateCheck(data, arg("platform"), arg("appVersion")));
				case "GetAllShops":
					return result(name, new ObservableCollection<ShortShopInfo>(data.Shops.Select(s => new ShortShopInfo { ShopName = s.Name, ShopToken = s.Token })));
				case "GetShop":
					return result(name, getShop(data, arg("shopToken"), deviceInfo, signed));
				case "GetImageFromResource":
					shopOf(data, arg("shopToken"));
					var image = Directory.GetFiles(Path.Combine(dataDir, "resources"), Guid.Parse(arg("id")) + ".*").FirstOrDefault();
					return result(name, image == null ? null : File.ReadAllBytes(image));
				case "GetHtmlTemplate":
					shopOf(data, arg("shopNumber"));
					return result(name, htmlTemplate(arg("languageIsoCode"), arg("templateName")));
				case "GetClientConnectionString":
					shopOf(data, arg("shopNumber"));
					var connection = new AlvarixCosmosConnectionSettings
					{
						AccountEndpoint = setting("COSMOS_ENDPOINT", "http://127.0.0.1:8081/"),
						AccountKey = data.CosmosAccountKey,
						DatabaseId = data.CosmosDatabaseId,
					};
					return result(name, UniversalSerializers.ToBinaryEncryptedJson(connection, KeyPrefix + arg("hardwareId") + KeySuffix,
						Newtonsoft.Json.Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
				case "GetEmailValidationPatterns":
					return result(name, new ObservableCollection<string>(shopOf(data, arg("shopNumber")).EmailValidationPatterns ?? new List<string>()));
				case "UtilizeLicense":
					throw new SoapFault(RejectionReason.LicenseIsExpired + ": no licence server here, every licence use is refused");
				case "SendEmail":
					return result(name, sendEmail(shopOf(data, arg("shopNumber")), arg("orderId"), arg("languageIsoCode"), Guid.Parse(arg("salesChannelId"))));
				case "UtilizeCoupon":
					return result(name, utilizeCoupon(shopOf(data, arg("shopNumber")), arg("code"), int.Parse(arg("id"))));
				case "GetOrderId":
					return result(name, nextOrderId(shopOf(data, arg("shopToken"))));
				case "CreateAzureContainer":
					return result(name, createContainer(shopOf(data, arg("shopToken")), arg("containerName")));
				case "GetAzureResourceContainer":
					return result(name, containerSas("resources", SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.List));
				case "GetCoupons":
					return result(name, coupons(shopOf(data, arg("shopNumber")), Guid.Parse(arg("stationId"))));
			}
			throw new SoapFault("Unknown operation " + name);
		}

		static AppVersionCheck updateCheck(ServerData data, string platform, string appVersion)
		{
			if (!data.Versions.TryGetValue(platform, out var versions) && !data.Versions.TryGetValue("default", out versions))
				return AppVersionCheck.REQUEST_ERROR;
			if (!Version.TryParse(appVersion, out var version))
				return AppVersionCheck.REQUEST_ERROR;
			if (version < Version.Parse(versions.Minimum))
				return AppVersionCheck.NewVersionMandatory;
			if (version < Version.Parse(versions.Latest))
				return AppVersionCheck.NewVersionOptional;
			return version > Version.Parse(versions.Latest) ? AppVersionCheck.BetaVersion : AppVersionCheck.AppIsUpToDate;
		}

		static DeviceRegistration getShop(ServerData data, string shopToken, DeviceInfo deviceInfo, bool signed)
		{
			var registration = new DeviceRegistration { Accepted = false };
			var shop = data.Shops.FirstOrDefault(s => s.Token == shopToken);
			var protocol = deviceInfo?.SupportedNetProtocols?.Where(p => data.NetProtocols.Contains(p)).OrderByDescending(p => p).FirstOrDefault();
			if (!signed)
				registration.RejectionReason = RejectionReason.IncorrectSignature;
			else if (shop == null)
				registration.RejectionReason = RejectionReason.ShopNoExist;
			else if (protocol == null)
				registration.RejectionReason = RejectionReason.ClientIsToOld;
			else
			{
				shop.Configuration.LastServerRespondTimeStamp = DateTime.Now.Ticks;
				registration.Accepted = true;
				registration.RejectionReason = RejectionReason.None;
				registration.NetPrototocol = protocol;
				registration.DBConfigVersion = shop.DBConfigVersion;
				registration.ShopConfiguration = shop.Configuration;
			}
			return registration;
		}

		string htmlTemplate(string language, string templateName)
		{
			if (templateName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || language.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new SoapFault("Unknown template " + templateName);
			var folder = Path.Combine(dataDir, "templates");
			var file = new[] { templateName + "." + language + ".xslt", templateName + ".xslt" }.Select(f => Path.Combine(folder, f)).FirstOrDefault(File.Exists);
			return file != null ? File.ReadAllText(file) : throw new SoapFault("Unknown template " + templateName);
		}

		bool sendEmail(ShopData shop, string orderId, string language, Guid salesChannelId)
		{
			var station = shop.Configuration.WorkStations.FirstOrDefault(w => w.GID == salesChannelId);
			if (station == null || string.IsNullOrWhiteSpace(orderId))
				return false;
			var mail = new StringBuilder()
				.AppendLine("To: " + station.Email)
				.AppendLine("Subject: Order " + orderId + " (" + station.Name + ")")
				.AppendLine("Content-Language: " + language)
				.AppendLine()
				.AppendLine("Order " + orderId + " of shop " + shop.Configuration.Id + " was placed through " + station.Name + ".");
			lock (stateLock)
				File.WriteAllText(Path.Combine(stateDir, "mails", DateTime.UtcNow.ToString("yyyyMMddHHmmssfff") + "-" + orderId + ".eml"), mail.ToString());
			return true;
		}

		static bool couponValid(CouponCode coupon, int used)
		{
			var now = DateTimeOffset.Now;
			return coupon.StartDate <= now && (coupon.ValidToDate == null || now <= coupon.ValidToDate) && (coupon.UsageLimit == 0 || used < coupon.UsageLimit);
		}

		bool utilizeCoupon(ShopData shop, string code, int id)
		{
			var coupon = shop.Coupons.FirstOrDefault(c => c.Id == id && string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase));
			if (coupon == null)
				return false;
			lock (stateLock)
			{
				var state = loadState();
				var key = shop.Token + ":" + id;
				state.CouponUse.TryGetValue(key, out var used);
				if (!couponValid(coupon, coupon.UsageCounter + used))
					return false;
				state.CouponUse[key] = used + 1;
				saveState(state);
				return true;
			}
		}

		ObservableCollection<CouponCode> coupons(ShopData shop, Guid stationId)
		{
			ServerState state;
			lock (stateLock)
				state = loadState();
			var result = new ObservableCollection<CouponCode>();
			foreach (var coupon in shop.Coupons.Where(c => c.WorkStationID == stationId))
			{
				state.CouponUse.TryGetValue(shop.Token + ":" + coupon.Id, out var used);
				coupon.UsageCounter += used;
				if (couponValid(coupon, coupon.UsageCounter))
					result.Add(coupon);
			}
			return result;
		}

		int nextOrderId(ShopData shop)
		{
			lock (stateLock)
			{
				var state = loadState();
				state.OrderIds.TryGetValue(shop.Token, out var last);
				state.OrderIds[shop.Token] = last + 1;
				saveState(state);
				return last + 1;
			}
		}

		static AzureContainerSas createContainer(ShopData shop, string containerName)
		{
			if (!containerName.StartsWith(shop.Configuration.Id + "-"))
				throw new SoapFault("Container " + containerName + " does not belong to shop " + shop.Configuration.Id);
			return containerSas(containerName, SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Create | SharedAccessBlobPermissions.List);
		}

		static AzureContainerSas containerSas(string containerName, SharedAccessBlobPermissions permissions)
		{
			var account = new CloudStorageAccount(CloudStorageAccount.DevelopmentStorageAccount.Credentials,
				new Uri(setting("BLOB_ENDPOINT", "http://127.0.0.1:10000/devstoreaccount1")), null, null, null);
			var container = account.CreateCloudBlobClient().GetContainerReference(containerName.ToLowerInvariant());
			container.CreateIfNotExistsAsync().GetAwaiter().GetResult();
			var sas = container.GetSharedAccessSignature(new SharedAccessBlobPolicy
			{
				Permissions = permissions,
				SharedAccessStartTime = DateTimeOffset.UtcNow.AddMinutes(-5),
				SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddDays(1),
			});
			return new AzureContainerSas { StorageUri = container.Uri.ToString().TrimEnd('/'), SasToken = sas };
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			var app = WebApplication.CreateBuilder(args).Build();
			var stateDir = Environment.GetEnvironmentVariable("KIOSK_STATE_DIR");
			if (string.IsNullOrWhiteSpace(stateDir))
				stateDir = Path.Combine(Path.GetTempPath(), "KioskServer");
			var kiosk = new Kiosk(Path.Combine(AppContext.BaseDirectory, "data"), stateDir);
			app.MapPost("/AlvarixMobileService.svc", kiosk.Handle);
			app.Run();
		}
	}
}
