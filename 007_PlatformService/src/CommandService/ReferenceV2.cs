namespace Platform.Service.CommandService {
    using System.ServiceModel;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="CommandService.IAlvarixMobileService")]
    public interface IAlvarixMobileService {
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/TestPingMethod", ReplyAction="http://tempuri.org/IAlvarixMobileService/TestPingMethodResponse")]
        System.IAsyncResult BeginTestPingMethod(string hash, string apkId, string text, System.AsyncCallback callback, object asyncState);
        
        string EndTestPingMethod(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/UpdateCheck", ReplyAction="http://tempuri.org/IAlvarixMobileService/UpdateCheckResponse")]
        System.IAsyncResult BeginUpdateCheck(string hash, string apkId, string platform, string appVersion, System.AsyncCallback callback, object asyncState);
        
        AppVersionCheck EndUpdateCheck(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetShop", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetShopResponse")]
        System.IAsyncResult BeginGetShop(string hash, string apkId, string hardwareId, string shopToken, DeviceInfo dInfo, int localConfigVersion, System.AsyncCallback callback, object asyncState);
        
        DeviceRegistration EndGetShop(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetImageFromResource", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetImageFromResourceResponse")]
        System.IAsyncResult BeginGetImageFromResource(string hash, string apkId, string hardwareId, string shopToken, System.Guid id, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetImageFromResource(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/CreateAzureContainer", ReplyAction="http://tempuri.org/IAlvarixMobileService/CreateAzureContainerResponse")]
        System.IAsyncResult BeginCreateAzureContainer(string hash, string apkId, string hardwareId, string shopToken, string containerName, System.AsyncCallback callback, object asyncState);
        
        AzureContainerSas EndCreateAzureContainer(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetAzureResourceContainer", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetAzureResourceContainerResponse")]
        System.IAsyncResult BeginGetAzureResourceContainer(string hash, string apkId, string hardwareId, System.AsyncCallback callback, object asyncState);
        
        AzureContainerSas EndGetAzureResourceContainer(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetAllShops", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetAllShopsResponse")]
        System.IAsyncResult BeginGetAllShops(string hash, string apkId, string hardwareId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<ShortShopInfo> EndGetAllShops(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetOrderId", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetOrderIdResponse")]
        System.IAsyncResult BeginGetOrderId(string hash, string apkId, string hardwareId, string shopToken, System.AsyncCallback callback, object asyncState);
        
        int EndGetOrderId(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetHtmlTemplate", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetHtmlTemplateResponse")]
        System.IAsyncResult BeginGetHtmlTemplate(string hash, string apkId, string hardwareId, string shopNumber, string languageIsoCode, string templateName, System.AsyncCallback callback, object asyncState);
        
        string EndGetHtmlTemplate(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/UtilizeLicense", ReplyAction="http://tempuri.org/IAlvarixMobileService/UtilizeLicenseResponse")]
        System.IAsyncResult BeginUtilizeLicense(string hash, string apkId, string hardwareId, string shopNumber, string orderId, System.Guid salesChannelId, int fileQuantity, bool isAutoRenew, System.AsyncCallback callback, object asyncState);
        
        string EndUtilizeLicense(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/UtilizeCoupon", ReplyAction="http://tempuri.org/IAlvarixMobileService/UtilizeCouponResponse")]
        System.IAsyncResult BeginUtilizeCoupon(string hash, string apkId, string hardwareId, string shopNumber, string code, int id, System.AsyncCallback callback, object asyncState);
        
        bool EndUtilizeCoupon(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetClientConnectionString", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetClientConnectionStringResponse")]
        System.IAsyncResult BeginGetClientConnectionString(string hash, string apkId, string hardwareId, string shopNumber, System.AsyncCallback callback, object asyncState);
        
        byte[] EndGetClientConnectionString(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/SendEmail", ReplyAction="http://tempuri.org/IAlvarixMobileService/SendEmailResponse")]
        System.IAsyncResult BeginSendEmail(string hash, string apkId, string hardwareId, string shopNumber, string orderId, string languageIsoCode, System.Guid salesChannelId, System.AsyncCallback callback, object asyncState);
        
        bool EndSendEmail(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetCoupons", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetCouponsResponse")]
        System.IAsyncResult BeginGetCoupons(string hash, string apkId, string hardwareId, string shopNumber, System.Guid stationId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<CouponCode> EndGetCoupons(System.IAsyncResult result);
        
        [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAlvarixMobileService/GetEmailValidationPatterns", ReplyAction="http://tempuri.org/IAlvarixMobileService/GetEmailValidationPatternsResponse")]
        System.IAsyncResult BeginGetEmailValidationPatterns(string hash, string apkId, string hardwareId, string shopNumber, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndGetEmailValidationPatterns(System.IAsyncResult result);
    }
}


namespace Platform.Service.CommandService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OutputType", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum OutputType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALVARIX = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DLS = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MS = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductType", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum ProductType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SinglePhoto = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TwoPhotos = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ThreePhotos = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FourPhotos = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calendar12 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calendar13 = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhotoAlbum20 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Free = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RejectionReason", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum RejectionReason : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShopNoExist = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnsupportedOS = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientIsToOld = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceIsBanned = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseIsExpired = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncorrectSignature = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginFailed = 7,
        
        WrongShopId = ShopNoExist,
        
        WRONG_SHOP_ID = ShopNoExist,
    }
}
