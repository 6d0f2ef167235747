namespace Platform.Service.CommandService
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="Option", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public class Option : object, System.ComponentModel.INotifyPropertyChanged
    {

        private OptionItem currentItem;

        private System.Collections.ObjectModel.ObservableCollection<OptionItem> enabledOptionItems;

        private bool EnabledField;

        private string IdField;

        private System.Collections.ObjectModel.ObservableCollection<OptionItem> ItemsField;

        private string NameField;

        private string OptionResFileNameField;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public OptionItem CurrentItem
        {
            get
            {
                if ((currentItem == null))
                {
                    currentItem = System.Linq.Enumerable.FirstOrDefault<OptionItem>(EnabledOptionItems);
                }
                return currentItem;
            }
            set
            {
                currentItem = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public Xamarin.Forms.ImageSource OptionImageSrc { get; set; }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<OptionItem> EnabledOptionItems
        {
            get
            {
                if ((enabledOptionItems == null))
                {
                    enabledOptionItems = new System.Collections.ObjectModel.ObservableCollection<OptionItem>();
                    foreach (var o in System.Linq.Enumerable.Where<OptionItem>(Items, i => i.Enabled))
                    {
                        enabledOptionItems.Add(o);
                    }
                    if ((enabledOptionItems.Count == 0))
                    {
                        enabledOptionItems = Items;
                    }
                    return enabledOptionItems;
                }
                return enabledOptionItems;
            }
        }

        [DataMemberAttribute()]
        public bool Enabled
        {
            get
            {
                return EnabledField;
            }
            set
            {
                if ((EnabledField.Equals(value) != true))
                {
                    EnabledField = value;
                    RaisePropertyChanged("Enabled");
                }
            }
        }

        [DataMemberAttribute()]
        public string Id
        {
            get
            {
                return IdField;
            }
            set
            {
                if ((object.ReferenceEquals(IdField, value) != true))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<OptionItem> Items
        {
            get
            {
                return ItemsField;
            }
            set
            {
                if ((object.ReferenceEquals(ItemsField, value) != true))
                {
                    ItemsField = value;
                    RaisePropertyChanged("Items");
                }
            }
        }

        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return NameField;
            }
            set
            {
                if ((object.ReferenceEquals(NameField, value) != true))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMemberAttribute()]
        public string OptionResFileName
        {
            get
            {
                return OptionResFileNameField;
            }
            set
            {
                if ((object.ReferenceEquals(OptionResFileNameField, value) != true))
                {
                    OptionResFileNameField = value;
                    RaisePropertyChanged("OptionResFileName");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
