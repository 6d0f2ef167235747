namespace Platform.Service.CommandService
{
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Xamarin.Forms;

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name="Item", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
	[KnownTypeAttribute(typeof(Group))]
	[KnownTypeAttribute(typeof(Product))]
	[KnownTypeAttribute(typeof(DlsProduct))]
	public class Item : object, INotifyPropertyChanged {
		
		private ImageSource imageSrc;
		
		private string DescriptionField;
		
		private string IdField;
		
		private byte[] ImageField;
		
		private string ImageResFileNameField;
		
		private int InAppIndexField;
		
		private bool IsLeafField;
		
		private string NameField;
		
		private string ParentDirField;
		
		private bool TemporaryDisabledField;
		
		private long TimeStampField;

	    private System.Guid _guid = System.Guid.Empty;
		public event PropertyChangedEventHandler PropertyChanged;

		[XmlIgnoreAttribute]
		public ImageSource ImageSrc
		{
			get
			{
				return imageSrc;
			}
			set
			{
				imageSrc = value;
				RaisePropertyChanged("ImageSrc");
			}
		}

		[XmlIgnoreAttribute]
		public string CurrencySymbol { get; set; }

		[XmlIgnoreAttribute]
		public bool NotFirstOnTheList
		{
			get
			{
				return InAppIndex > 0;
			}
		}

		[XmlIgnoreAttribute]
		public string PriceLabel { get; set; }

		[XmlIgnoreAttribute]
		public string PriceFromLabel { get; set; }

		[XmlIgnoreAttribute]
		public System.Guid GUID
		{
			get
			{
				return _guid == System.Guid.Empty
					? new System.Guid(this.Id)
					: this._guid;
			}
		}

		[XmlIgnoreAttribute]
		public string ParentalChain { get; set; }


		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Description
		{
			get
			{
				return this.DescriptionField;
			}
			set
			{
				if ((object.ReferenceEquals(this.DescriptionField, value) != true))
				{
					this.DescriptionField = value;
					this.RaisePropertyChanged("Description");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Id
		{
			get
			{
				return this.IdField;
			}
			set
			{
				if ((object.ReferenceEquals(this.IdField, value) != true))
				{
					this.IdField = value;
					this.RaisePropertyChanged("Id");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public byte[] Image
		{
			get
			{
				return this.ImageField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ImageField, value) != true))
				{
					this.ImageField = value;
					this.RaisePropertyChanged("Image");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ImageResFileName
		{
			get
			{
				return this.ImageResFileNameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ImageResFileNameField, value) != true))
				{
					this.ImageResFileNameField = value;
					this.RaisePropertyChanged("ImageResFileName");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int InAppIndex
		{
			get
			{
				return this.InAppIndexField;
			}
			set
			{
				if ((this.InAppIndexField.Equals(value) != true))
				{
					this.InAppIndexField = value;
					this.RaisePropertyChanged("InAppIndex");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool IsLeaf
		{
			get
			{
				return this.IsLeafField;
			}
			set
			{
				if ((this.IsLeafField.Equals(value) != true))
				{
					this.IsLeafField = value;
					this.RaisePropertyChanged("IsLeaf");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name
		{
			get
			{
				return this.NameField;
			}
			set
			{
				if ((object.ReferenceEquals(this.NameField, value) != true))
				{
					this.NameField = value;
					this.RaisePropertyChanged("Name");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string ParentDir
		{
			get
			{
				return this.ParentDirField;
			}
			set
			{
				if ((object.ReferenceEquals(this.ParentDirField, value) != true))
				{
					this.ParentDirField = value;
					this.RaisePropertyChanged("ParentDir");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool TemporaryDisabled
		{
			get
			{
				return this.TemporaryDisabledField;
			}
			set
			{
				if ((this.TemporaryDisabledField.Equals(value) != true))
				{
					this.TemporaryDisabledField = value;
					this.RaisePropertyChanged("TemporaryDisabled");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public long TimeStamp
		{
			get
			{
				return this.TimeStampField;
			}
			set
			{
				if ((this.TimeStampField.Equals(value) != true))
				{
					this.TimeStampField = value;
					this.RaisePropertyChanged("TimeStamp");
				}
			}
		}
		
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null))
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
