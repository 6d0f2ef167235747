/*
 * Exercises the shared library's types without a server. It covers a collection that forwards item
 * property changes, encrypted JSON and XML output, a workstation's item filters, product price
 * tiers, and a shop configuration's round trip through both the service's DataContractSerializer
 * and XmlSerializer. shop builds one small configuration and assertShop checks every level of it,
 * so both round-trip tests hold the result to the same shape.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MelnoLia.CosmosDb;
using MelnoLia.CosmosDb.Alvarix;
using MelnoLia.CosmosDb.Helpers;
using MelnoLia.Forms;
using Platform.Service.CommandService;
using Xunit;
using DeliveryMethod = Platform.Service.CommandService.DeliveryMethod;

namespace MobilePhotoKiosk.Tests
{
	public class LibraryTests
	{
		/// <summary>
		/// Minimal ObservableObject whose only property raises PropertyChanged through Set.
		/// </summary>
		class Line : ObservableObject
		{
			int quantity;
			public int Quantity { get { return quantity; } set { Set(ref quantity, value); } }
		}

		[Fact]
		public void CollectionReportsChangesOfTheItemsItHolds()
		{
			var kept = new Line();
			var removed = new Line();
			var basket = new TrulyObservableCollection<Line> { kept, removed };
			var reported = new List<string>();
			basket.ItemChanged += (s, e) => reported.Add(e.PropertyName);
			// removed leaves the collection before it changes, so only kept's change may be
			// reported. The collection must stop listening to an item once it is removed.
			basket.Remove(removed);
			removed.Quantity = 5;
			kept.Quantity = 2;
			Assert.Equal(new[] { "Quantity" }, reported);
		}

		[Fact]
		public void ConnectionSettingsSurviveEncryptedJsonOnlyWithTheSamePassword()
		{
			var settings = new AlvarixCosmosConnectionSettings
			{
				AccountEndpoint = "http://127.0.0.1:8081/",
				AccountKey = "a2V5",
				AuthTokens = new List<CosmosAuthToken>(),
			};
			var data = UniversalSerializers.ToBinaryEncryptedJson(settings, "pass-1");
			var back = UniversalSerializers.FromBinaryEncryptedJson<AlvarixCosmosConnectionSettings>(data, "pass-1");
			Assert.Equal("http://127.0.0.1:8081/", back.AccountEndpoint);
			Assert.Equal("a2V5", back.AccountKey);
			// Neither id was set above, so these values come from the settings type itself.
			Assert.Equal("PixelDB", back.DatabaseId);
			Assert.Equal("AlvarixOrders", back.OrdersCollectionId);
			// Any different password must make reading fail. The test accepts any exception type.
			Assert.ThrowsAny<Exception>(() => UniversalSerializers.FromBinaryEncryptedJson<AlvarixCosmosConnectionSettings>(data, "pass-2"));
		}

		[Fact]
		public void OrderXmlCarriesLocalDateAndParcelPoint()
		{
			var order = new AlvarixOrder
			{
				ShopNumber = "1000",
				OrderNumber = "0007",
				OrderDate = new DateTimeOffset(2024, 5, 6, 7, 8, 9, TimeSpan.Zero),
				DeliveryMethod = MelnoLia.CosmosDb.Alvarix.DeliveryMethod.ParcelPoint,
				DeliveryParcelPoint = new ParcelPoint { PointID = "KRA01", Location = new GpsLocation(50.06m, 19.94m) },
			};
			var xml = UniversalSerializers.ToXml(order);
			// Only OrderDate was set, yet the XML must carry an OrderLocalDate element. It must
			// also hold the parcel point's nested fields, with the latitude written as 50.06.
			Assert.Contains("<OrderLocalDate>", xml);
			Assert.Contains("<PointID>KRA01</PointID>", xml);
			Assert.Contains("<Latitude>50.06</Latitude>", xml);
		}

		/// <summary>
		/// Builds a product from an id, two flags and price tiers. The tests below pass tiers that
		/// are not sorted by StartQuantity.
		/// </summary>
		static Product product(string id, bool obligatory = false, bool disabled = false, params PriceTier[] prices)
		{
			return new Product { Id = id, IsObligatoryForOrder = obligatory, TemporaryDisabled = disabled, Prices = new ObservableCollection<PriceTier>(prices) };
		}

		[Fact]
		public void WorkStationSplitsObligatoryProductsAndHidesDisabledItems()
		{
			var station = new WorkStation
			{
				Items = new ObservableCollection<Item>
				{
					new Group { Id = "g1" },
					new Group { Id = "g2", TemporaryDisabled = true },
					product("p1"),
					product("p2", obligatory: true),
					product("p3", obligatory: true, disabled: true),
					product("p4", disabled: true),
				}
			};
			// ItemsWithoutObligatory keeps the items that are neither obligatory nor disabled, in
			// their original order (g1, p1). ItemsObligatory keeps only enabled obligatory
			// products (p2), so the disabled p3 is left out.
			Assert.Equal(new[] { "g1", "p1" }, station.ItemsWithoutObligatory.Select(i => i.Id));
			Assert.Equal(new[] { "p2" }, station.ItemsObligatory.Select(i => i.Id));
			// A workstation with no Items gives null rather than an empty list.
			Assert.Null(new WorkStation().ItemsObligatory);
		}

		[Fact]
		public void MinimalPriceTakesAPromotionOnlyBelowTheLowestPrice()
		{
			var promoted = product("a", prices: new[]
			{
				new PriceTier { StartQuantity = 10, Price = 1.50m, PromotionalPrice = 1.20m },
				new PriceTier { StartQuantity = 1, Price = 2.00m },
				new PriceTier { StartQuantity = 50, Price = 0m, PromotionalPrice = 0.10m },
			});
			// Expected 1.20. Among the tiers with a non-zero price, the lowest is 1.50, and its
			// promotion of 1.20 lies below it. The tier priced 0 and its 0.10 promotion do not
			// count. A winning promotion turns on ShowDiscountInfo.
			Assert.Equal(1.20m, promoted.MinimalPrice);
			Assert.True(promoted.ShowDiscountInfo);

			var notLower = product("b", prices: new[]
			{
				new PriceTier { StartQuantity = 1, Price = 1.00m },
				new PriceTier { StartQuantity = 5, Price = 2.00m, PromotionalPrice = 1.50m },
			});
			// The lowest price is 1.00. The 1.50 promotion is not below it, so the plain price
			// stays and no discount is shown.
			Assert.Equal(1.00m, notLower.MinimalPrice);
			Assert.False(notLower.ShowDiscountInfo);
		}

		[Fact]
		public void LocalPriceFollowsTheQuantityTier()
		{
			var p = product("a", prices: new[]
			{
				new PriceTier { StartQuantity = 10, Price = 1.50m, PromotionalPrice = 1.20m },
				new PriceTier { StartQuantity = 1, Price = 2.00m },
			});
			// At 9 pieces only the tier starting at 1 applies, which gives 2.00 with no promotion.
			p.TotalQuantityOfThisProduct = 9;
			Assert.Equal(2.00m, p.LocalPrice);
			Assert.False(p.ShowDiscountInfo);
			// At 10 pieces the tier starting at 10 applies, and its promotional 1.20 replaces
			// 1.50, which also turns on ShowDiscountInfo.
			p.TotalQuantityOfThisProduct = 10;
			Assert.Equal(1.20m, p.LocalPrice);
			Assert.True(p.ShowDiscountInfo);
		}

		/// <summary>
		/// One workstation with one delivery method, and a subgroup holding a single product priced
		/// 0.45. The timestamp of 42 lets assertShop check every level after a round trip. The
		/// workstation id is new on each call.
		/// </summary>
		static ShopConfig shop()
		{
			var station = new WorkStation
			{
				Id = Guid.NewGuid().ToString(),
				DeliveryMethods = new ObservableCollection<DeliveryMethod> { new DeliveryMethod { ID = 7, DeliveryType = DeliveryType.ParcelPointOnlinePayment } },
				Items = new ObservableCollection<Item>
				{
					new Group { Id = "g1", Type = GroupType.SubGroup, Items = new ObservableCollection<Item> { product("p1", prices: new PriceTier { StartQuantity = 1, Price = 0.45m }) } },
				}
			};
			return new ShopConfig { Id = "1000", CurrencyCode = "PLN", LastServerRespondTimeStamp = 42, WorkStations = new ObservableCollection<WorkStation> { station } };
		}

		static void assertShop(ShopConfig back)
		{
			Assert.Equal("1000", back.Id);
			Assert.Equal(42, back.LastServerRespondTimeStamp);
			var station = back.WorkStations.Single();
			// shop() wrote ParcelPointOnlinePayment. The assertion requires it to be read back as
			// InpostOnline.
			Assert.Equal(DeliveryType.InpostOnline, station.DeliveryMethods.Single().DeliveryType);
			// Items are declared as Item, so the serializer must restore the concrete Group and
			// Product types.
			var group = Assert.IsType<Group>(station.Items.Single());
			Assert.Equal(GroupType.SubGroup, group.Type);
			Assert.Equal(0.45m, Assert.IsType<Product>(group.Items.Single()).Prices.Single().Price);
		}

		[Fact]
		public void RegistrationSurvivesTheServiceContractSerializer()
		{
			var registration = new DeviceRegistration { Accepted = false, RejectionReason = RejectionReason.ShopNoExist, DBConfigVersion = 3, ShopConfiguration = shop() };
			var serializer = new DataContractSerializer(typeof(DeviceRegistration));
			var stream = new MemoryStream();
			serializer.WriteObject(stream, registration);
			// The written text must use the root element name and namespace of the service's data
			// contract for DeviceRegistration.
			Assert.Contains("<DeviceRegistration xmlns=\"http://schemas.datacontract.org/2004/07/AlvarixApiService.DB\"", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
			// Rewinds the stream so the object just written can be read back.
			stream.Position = 0;
			var back = (DeviceRegistration)serializer.ReadObject(stream);
			// ShopNoExist was written. The assertion requires it to come back as WrongShopId.
			Assert.Equal(RejectionReason.WrongShopId, back.RejectionReason);
			Assert.Equal(3, back.DBConfigVersion);
			assertShop(back.ShopConfiguration);
		}

		[Fact]
		public void ShopConfigSurvivesTheXmlStore()
		{
			// A plain XmlSerializer round trip through a string, checked by the same assertShop.
			var serializer = new XmlSerializer(typeof(ShopConfig));
			var writer = new StringWriter();
			serializer.Serialize(writer, shop());
			assertShop((ShopConfig)serializer.Deserialize(new StringReader(writer.ToString())));
		}
	}
}
