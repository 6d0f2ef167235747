namespace Platform.Service.CommandService
{
	using System;
	using System.Collections.ObjectModel;
	using System.Runtime.Serialization;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="ShopConfig", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class ShopConfig {

		[DataMemberAttribute()]
		public string CompanyName { get; set; }

		[DataMemberAttribute()]
		public string CurrencyCode { get; set; }

		[DataMemberAttribute()]
		public string Id { get; set; }

		[DataMemberAttribute()]
		public long LastServerRespondTimeStamp { get; set; }

		[DataMemberAttribute()]
		public string LogoResFileName { get; set; }

		[DataMemberAttribute()]
		public int PaymentsCount { get; set; }

		[DataMemberAttribute()]
		public ObservableCollection<WorkStation> WorkStations { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="DeviceRegistration", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class DeviceRegistration {

		[DataMemberAttribute()]
		public bool Accepted { get; set; }

		[DataMemberAttribute()]
		public int DBConfigVersion { get; set; }

		[DataMemberAttribute()]
		public string NetPrototocol { get; set; }

		[DataMemberAttribute()]
		public RejectionReason RejectionReason { get; set; }

		[DataMemberAttribute()]
		public ShopConfig ShopConfiguration { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="ShortShopInfo", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class ShortShopInfo {

		[DataMemberAttribute()]
		public string ShopName { get; set; }

		[DataMemberAttribute()]
		public string ShopToken { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="DeviceInfo", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class DeviceInfo {

		[DataMemberAttribute()]
		public string AppVersion { get; set; }

		[DataMemberAttribute()]
		public string DeviceName { get; set; }

		[DataMemberAttribute()]
		public string HardwareID { get; set; }

		[DataMemberAttribute()]
		public string OsVersion { get; set; }

		[DataMemberAttribute()]
		public string Platform { get; set; }

		[DataMemberAttribute()]
		public Size ScreenSize { get; set; }

		[DataMemberAttribute()]
		public ObservableCollection<string> SupportedNetProtocols { get; set; }

		[DataMemberAttribute()]
		public string UILanguageCode { get; set; }

		[DataMemberAttribute()]
		public string UserName { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="Size", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class Size {

		[DataMemberAttribute()]
		public int Height { get; set; }

		[DataMemberAttribute()]
		public int Width { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="AzureContainerSas", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class AzureContainerSas {

		[DataMemberAttribute()]
		public string SasToken { get; set; }

		[DataMemberAttribute()]
		public string StorageUri { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="PriceTier", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class PriceTier {

		[DataMemberAttribute()]
		public decimal? Price { get; set; }

		[DataMemberAttribute()]
		public decimal? PromotionalPrice { get; set; }

		[DataMemberAttribute()]
		public int StartQuantity { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="DlsProduct", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class DlsProduct : Product {
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="CouponCode", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class CouponCode {

		[System.Xml.Serialization.XmlIgnoreAttribute]
		public decimal CalculatedDiscountValue { get; set; }

		[DataMemberAttribute()]
		public string Code { get; set; }

		[DataMemberAttribute()]
		public Guid CouponCodeGroupId { get; set; }

		[DataMemberAttribute()]
		public decimal? DiscountPercent { get; set; }

		[DataMemberAttribute()]
		public decimal? DiscountValue { get; set; }

		[DataMemberAttribute()]
		public int Id { get; set; }

		[DataMemberAttribute()]
		public bool IsMinimumOrderValueNeeded { get; set; }

		[DataMemberAttribute()]
		public bool IsPercentageDiscount { get; set; }

		[DataMemberAttribute()]
		public decimal? MinimumOrderValue { get; set; }

		[DataMemberAttribute()]
		public Guid? ProductGroupID { get; set; }

		[DataMemberAttribute()]
		public Guid? ProductID { get; set; }

		[DataMemberAttribute()]
		public DateTimeOffset StartDate { get; set; }

		[DataMemberAttribute()]
		public int UsageCounter { get; set; }

		[DataMemberAttribute()]
		public int UsageLimit { get; set; }

		[DataMemberAttribute()]
		public DateTimeOffset? ValidToDate { get; set; }

		[DataMemberAttribute()]
		public Guid WorkStationID { get; set; }
	}
}
