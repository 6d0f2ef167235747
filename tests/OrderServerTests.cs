/*
 * Works directly against locally started servers: a document database for order records, and blob
 * storage reached with a container SAS from the kiosk server. The first test creates an order,
 * finds it through its shop partition and through a parameterized SQL query, then replaces its
 * statuses. The second gets an order number and a SAS from the kiosk server and uploads a
 * four-byte JPEG with it. Endpoints come from environment variables, with local defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using MelnoLia.CosmosDb.Alvarix;
using Microsoft.Azure.Documents;
using Microsoft.WindowsAzure.Storage.Blob;
using Platform.Service;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// CommandServiceManager.Initialize replaces the channel that other test classes use: run alone.
	[CollectionDefinition("Order servers", DisableParallelization = true)]
	public class OrderServersCollection { }

	// Against the local servers: stubs/test.sh starts them (stubs/servers.sh start).
	[Collection("Order servers")]
	public class OrderServerTests
	{
		/// <summary>
		/// Gives the environment value when the variable is defined, otherwise the default.
		/// </summary>
		static string Setting(string name, string value)
		{
			return Environment.GetEnvironmentVariable(name) ?? value;
		}

		/// <summary>
		/// Opens the order database at the configured endpoint. The caller owns it and disposes it,
		/// as the using block below does.
		/// </summary>
		static AlvarixCosmosDb Connect()
		{
			return new AlvarixCosmosDb(new AlvarixCosmosConnectionSettings
			{
				AccountEndpoint = Setting("COSMOS_ENDPOINT", "http://127.0.0.1:8081/"),
				AccountKey = Convert.ToBase64String(new byte[64])
			});
		}

		[Fact]
		public void AnOrderIsCreatedFoundByItsShopAndItsStatusReplaced()
		{
			using (var db = Connect())
			{
				var order = new AlvarixOrder { ShopNumber = "1000", OrderNumber = "0001" };
				db.Orders.Create(order);
				// The order's Id after Create serves as its token in every lookup below.
				var token = order.Id;

				// Query is scoped by shop number, so the order must be found under 1000 and not
				// under 2000.
				var found = db.Orders.Query("1000").Where(o => o.Id == token).ToList();
				Assert.Equal("0001", Assert.Single(found).OrderNumber);
				Assert.Empty(db.Orders.Query("2000").Where(o => o.Id == token).ToList());
				// The same order found again through an explicit parameterized query, still within
				// shop 1000.
				var byId = new SqlQuerySpec("SELECT * FROM c WHERE c.id = @id", new SqlParameterCollection { new SqlParameter("@id", token) });
				Assert.Equal("0001", Assert.Single(db.Orders.CustomQuery("1000", byId).ToList()).OrderNumber);

				order.OrderStatus = OrderStatus.Processing;
				order.TransferStatus = TransferStatus.Uploaded;
				db.Orders.Replace(order);

				var stored = Assert.Single(db.Orders.Query("1000").Where(o => o.Id == token).ToList());
				Assert.Equal(OrderStatus.Processing, stored.OrderStatus);
				Assert.Equal(TransferStatus.Uploaded, stored.TransferStatus);
				// PaymentStatus was never set, so after Replace it must still read back as
				// NotPaid.
				Assert.Equal(new[] { PaymentStatus.NotPaid }, db.Orders.Query("1000").Where(o => o.Id == token).Select(o => o.PaymentStatus).ToList());
			}
		}

		// As Crypto.CalculateHash (002), same salt text.
		static string Hash(params string[] values)
		{
			// SHA-256 over the UTF-8 bytes of a fixed prefix followed by the values joined with
			// semicolons, returned as base64. For this test the joined part is
			// "order-test-device;1000".
			return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes("<HASH_SALT>" + string.Join(";", values))));
		}

		[Fact]
		public async Task AContainerSasFromTheKioskServerAcceptsAnUpload()
		{
			// As PrintingProgressViewModel.UploadAsync (002): order id, container shop-order, photo by SAS.
			const string device = "order-test-device";
			CommandServiceManager.Initialize("127.0.0.1:6091", "ALVARIX");
			// The number is padded to four digits, so 7 becomes "0007", and the container is named
			// like "1000-0007".
			var orderNumber = string.Format("{0:D4}", await CommandServiceManager.GetOrderId(Hash(device, "1000"), device, "1000"));
			var name = "1000-" + orderNumber;
			// This hash also covers the container name, as a third value.
			var sas = await CommandServiceManager.GetAzureContainerSas(Hash(device, "1000", name), device, "1000", name);

			// Appending the SAS token to the storage URI gives a container address that carries
			// its own authorization.
			var blobContainer = new CloudBlobContainer(new Uri(sas.StorageUri + sas.SasToken));
			var blob = blobContainer.GetBlockBlobReference("00001.jpg");
			blob.Properties.ContentType = "image/jpeg";
			// Just the JPEG start and end markers: four bytes, enough for the length check below.
			var photo = new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 };
			await blob.UploadFromStreamAsync(new MemoryStream(photo));

			// A fresh reference with fetched attributes, so the checks see the values stored on
			// the server rather than the ones set before the upload.
			var stored = blobContainer.GetBlockBlobReference("00001.jpg");
			await stored.FetchAttributesAsync();
			Assert.Equal("image/jpeg", stored.Properties.ContentType);
			Assert.Equal(photo.Length, stored.Properties.Length);
		}
	}
}
