namespace Platform.Service.CommandService
{
	using System.Collections.ObjectModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="Group", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	public class Group : Item {
		
		private decimal? DiscountField;
		
		private ObservableCollection<Item> ItemsField;
		
		private GroupType TypeField;

		[XmlIgnoreAttribute]
		public decimal MinimalGroupPrice
		{
			get
			{
				if (Items == null || Items.Count == 0)
					return decimal.Zero;
				decimal result = default(decimal);
				foreach (var item in Items) {
					var elementAsGroup = item as Group;
					if (elementAsGroup != null)
						result = elementAsGroup.MinimalGroupPrice < result || result == decimal.Zero ? elementAsGroup.MinimalGroupPrice : result;
					var elementAsProduct = item as Product;
					if (elementAsProduct != null) {
						result = elementAsProduct.MinimalPrice < result || result == decimal.Zero ? elementAsProduct.MinimalPrice : result;
					}
				}
				return result;
			}
		}

		[XmlIgnoreAttribute]
		public string MinimalGroupPriceWithCurrencyInfo
		{
			get
			{
				if (MinimalGroupPrice == decimal.Zero)
					return "";
				return $"{MinimalGroupPrice:f2} {CurrencySymbol}";
			}
		}

		[DataMemberAttribute()]
		public decimal? Discount
		{
			get
			{
				return this.DiscountField;
			}
			set
			{
				if ((this.DiscountField.Equals(value) != true))
				{
					this.DiscountField = value;
					this.RaisePropertyChanged("Discount");
				}
			}
		}
		
		[DataMemberAttribute()]
		public ObservableCollection<Item> Items
		{
			get
			{
				return this.ItemsField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ItemsField, value) != true))
				{
					this.ItemsField = value;
					this.RaisePropertyChanged("Items");
				}
			}
		}
		
		[DataMemberAttribute()]
		public GroupType Type
		{
			get
			{
				return this.TypeField;
			}
			set
			{
				if ((this.TypeField.Equals(value) != true))
				{
					this.TypeField = value;
					this.RaisePropertyChanged("Type");
				}
			}
		}
	}
}
