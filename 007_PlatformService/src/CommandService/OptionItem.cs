namespace Platform.Service.CommandService
{
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OptionItem", Namespace="http://schemas.datacontract.org/2004/07/AlvarixApiService.DB")]
    public class OptionItem : object, System.ComponentModel.INotifyPropertyChanged
    {

        private bool AllowEnableAndDeleteField;

        private string CodeField;

        private bool EnabledField;

        private string IdField;

        private bool IsCodeReadonlyField;

        private bool IsNameReadonlyField;

        private bool IsPriceReadonlyField;

        private string NameField;

        private decimal PriceField;

        private string ShortNameField;

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DisplayName { get; set; }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public int ParentIndex { get; set; }
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ParentKeyword { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowEnableAndDelete
        {
            get
            {
                return AllowEnableAndDeleteField;
            }
            set
            {
                if ((AllowEnableAndDeleteField.Equals(value) != true))
                {
                    AllowEnableAndDeleteField = value;
                    RaisePropertyChanged("AllowEnableAndDelete");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(CodeField, value) != true))
                {
                    CodeField = value;
                    RaisePropertyChanged("Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCodeReadonly
        {
            get
            {
                return IsCodeReadonlyField;
            }
            set
            {
                if ((IsCodeReadonlyField.Equals(value) != true))
                {
                    IsCodeReadonlyField = value;
                    RaisePropertyChanged("IsCodeReadonly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNameReadonly
        {
            get
            {
                return IsNameReadonlyField;
            }
            set
            {
                if ((IsNameReadonlyField.Equals(value) != true))
                {
                    IsNameReadonlyField = value;
                    RaisePropertyChanged("IsNameReadonly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPriceReadonly
        {
            get
            {
                return IsPriceReadonlyField;
            }
            set
            {
                if ((IsPriceReadonlyField.Equals(value) != true))
                {
                    IsPriceReadonlyField = value;
                    RaisePropertyChanged("IsPriceReadonly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Price
        {
            get
            {
                return PriceField;
            }
            set
            {
                if ((PriceField.Equals(value) != true))
                {
                    PriceField = value;
                    RaisePropertyChanged("Price");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName
        {
            get
            {
                return ShortNameField;
            }
            set
            {
                if ((object.ReferenceEquals(ShortNameField, value) != true))
                {
                    ShortNameField = value;
                    RaisePropertyChanged("ShortName");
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
