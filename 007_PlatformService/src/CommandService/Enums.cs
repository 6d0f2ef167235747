namespace Platform.Service.CommandService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVersionCheck", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum AppVersionCheck : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppIsUpToDate = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersionOptional = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVersionMandatory = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BetaVersion = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoConnection = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REQUEST_ERROR = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GroupType", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum GroupType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Initial = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SubGroup = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CropType", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum CropType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CropAndOriginal = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyOriginal = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnlyCrop = 2,
    }
    
    // DeliveryMethod.ID carries the same numbers. The names without EnumMember are the spellings of other files.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DeliveryType", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public enum DeliveryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpInStorePayOnPickUp = 0,
        InStorePickupCash = 0, LocalTakeAway = 0, StoresCollection = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PickUpInStorePreOrder = 1,
        InStorePickupOnline = 1, LocalTakeAwayPrepaid = 1, StoresCollectionPayOnline = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryByPostCOD = 2,
        PostCashOnDelivery = 2, Post = 2, HomeDeliveryPayOnDelivery = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryByPostOnlinePayment = 3,
        PostOnline = 3, PostPrepaid = 3, HomeDeliveryPayOnline = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryByCourierCOD = 4,
        CourierCashOnDelivery = 4, CourierChargedPostPaid = 4, ExpressCourierPayOnDelivery = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeliveryByCourierOnlinePayment = 5,
        CourierOnline = 5, CourierChargedPrepaid = 5, ExpressCourierPayOnline = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParcelPointCOD = 6,
        InpostCashOnDelivery = 6, ParcelPoint = 6, NotSpecified = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParcelPointOnlinePayment = 7,
        InpostOnline = 7, ParcelPointPrepaid = 7, HomeDelivery = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalDeliveryOnlyInCityCod = 8,
        OwnCash = 8, OwnDelivery = 8, StoresCollectionPayOnDelivery = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalDeliveryOnlyInCityOnlinePayment = 9,
        OwnOnline = 9, OwnDeliveryPrepaid = 9, ExpressCourier = 9,
    }
}
