namespace FXDIS {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="TrackRec", Namespace="http://schemas.datacontract.org/2004/07/FXC3.Entity.Msg")]
    public partial class TrackRec : FXDIS.TrackCfg {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DictValueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long MessageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TrackRecIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long UserIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DictValueID {
            get {
                return this.DictValueIDField;
            }
            set {
                if ((this.DictValueIDField.Equals(value) != true)) {
                    this.DictValueIDField = value;
                    this.RaisePropertyChanged("DictValueID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long MessageID {
            get {
                return this.MessageIDField;
            }
            set {
                if ((this.MessageIDField.Equals(value) != true)) {
                    this.MessageIDField = value;
                    this.RaisePropertyChanged("MessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TrackRecID {
            get {
                return this.TrackRecIDField;
            }
            set {
                if ((this.TrackRecIDField.Equals(value) != true)) {
                    this.TrackRecIDField = value;
                    this.RaisePropertyChanged("TrackRecID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackValue {
            get {
                return this.TrackValueField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackValueField, value) != true)) {
                    this.TrackValueField = value;
                    this.RaisePropertyChanged("TrackValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UserID {
            get {
                return this.UserIDField;
            }
            set {
                if ((this.UserIDField.Equals(value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
    }
}
