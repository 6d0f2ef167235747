using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MelnoLia.CosmosDb.Alvarix;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace MobilePhotoKiosk.Tests
{
	// Against the local servers: stubs/test.sh starts them (stubs/servers.sh start).
	public class OrderServerTests
	{
		static string Setting(string name, string value)
		{
			return Environment.GetEnvironmentVariable(name) ?? value;
		}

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
				var token = order.Id;

				var found = db.Orders.Query("1000").Where(o => o.Id == token).ToList();
				Assert.Equal("0001", Assert.Single(found).OrderNumber);
				Assert.Empty(db.Orders.Query("2000").Where(o => o.Id == token).ToList());

				order.OrderStatus = OrderStatus.Processing;
				order.TransferStatus = TransferStatus.Uploaded;
				db.Orders.Replace(order);

				var stored = Assert.Single(db.Orders.Query("1000").Where(o => o.Id == token).ToList());
				Assert.Equal(OrderStatus.Processing, stored.OrderStatus);
				Assert.Equal(TransferStatus.Uploaded, stored.TransferStatus);
				Assert.Equal(new[] { PaymentStatus.NotPaid }, db.Orders.Query("1000").Where(o => o.Id == token).Select(o => o.PaymentStatus).ToList());
			}
		}

		[Fact]
		public async Task AContainerSasAcceptsAnUpload()
		{
			var key = CloudStorageAccount.DevelopmentStorageAccount.Credentials.ExportBase64EncodedKey();
			var account = new CloudStorageAccount(new StorageCredentials("devstoreaccount1", key),
				new StorageUri(new Uri(Setting("BLOB_ENDPOINT", "http://127.0.0.1:10000/devstoreaccount1"))), null, null, null);
			var container = account.CreateCloudBlobClient().GetContainerReference("1000-" + DateTime.UtcNow.Ticks);
			await container.CreateIfNotExistsAsync();
			var sasToken = container.GetSharedAccessSignature(new SharedAccessBlobPolicy
			{
				Permissions = SharedAccessBlobPermissions.Write | SharedAccessBlobPermissions.Create,
				SharedAccessExpiryTime = DateTimeOffset.UtcNow.AddHours(1)
			});

			var blobContainer = new CloudBlobContainer(new Uri(container.Uri + sasToken));
			var blob = blobContainer.GetBlockBlobReference("00001.jpg");
			blob.Properties.ContentType = "image/jpeg";
			var photo = new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 };
			await blob.UploadFromStreamAsync(new MemoryStream(photo));

			var stored = container.GetBlockBlobReference("00001.jpg");
			await stored.FetchAttributesAsync();
			Assert.Equal("image/jpeg", stored.Properties.ContentType);
			Assert.Equal(photo.Length, stored.Properties.Length);
		}
	}
}
