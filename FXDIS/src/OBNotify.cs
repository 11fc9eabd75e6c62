namespace FXDIS
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="OBNotify", Namespace="http://schemas.datacontract.org/2004/07/FXC3.Entity.Msg")]
    public partial class OBNotify : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AddressTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CanonicalAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayAddressField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AddressTypeID {
            get {
                return this.AddressTypeIDField;
            }
            set {
                if ((this.AddressTypeIDField.Equals(value) != true)) {
                    this.AddressTypeIDField = value;
                    this.RaisePropertyChanged("AddressTypeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CanonicalAddress {
            get {
                return this.CanonicalAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.CanonicalAddressField, value) != true)) {
                    this.CanonicalAddressField = value;
                    this.RaisePropertyChanged("CanonicalAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayAddress {
            get {
                return this.DisplayAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayAddressField, value) != true)) {
                    this.DisplayAddressField = value;
                    this.RaisePropertyChanged("DisplayAddress");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
