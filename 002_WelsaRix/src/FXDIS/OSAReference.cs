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

namespace FXDIS {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class wfDispatcherClient : System.ServiceModel.ClientBase<FXDIS.wfDispatcher>, FXDIS.wfDispatcher {
        
        public wfDispatcherClient() {
        }
        
        public wfDispatcherClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wfDispatcherClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wfDispatcherClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wfDispatcherClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string ServerStatus() {
            return base.Channel.ServerStatus();
        }
        
        public void InvokeGateway(string agentID, string licStatus, string evalInfo, string plkGW) {
            base.Channel.InvokeGateway(agentID, licStatus, evalInfo, plkGW);
        }
        
        public string QuerySchedule() {
            return base.Channel.QuerySchedule();
        }
        
        public FXDIS.QJob GetEmailQueue() {
            return base.Channel.GetEmailQueue();
        }
        
        public FXDIS.QJob GetFtpQueue() {
            return base.Channel.GetFtpQueue();
        }
        
        public FXDIS.QJob GetHttpQueue() {
            return base.Channel.GetHttpQueue();
        }
        
        public FXDIS.QJob GetFileQueue() {
            return base.Channel.GetFileQueue();
        }
        
        public FXDIS.QJob GetPrintQueue() {
            return base.Channel.GetPrintQueue();
        }
        
        public FXDIS.QJob GetInternalQueue() {
            return base.Channel.GetInternalQueue();
        }
        
        public bool DispatcherSendMessage(FXDIS.QJob qjob, int type) {
            return base.Channel.DispatcherSendMessage(qjob, type);
        }
        
        public bool FilterGateway(int gType, string email) {
            return base.Channel.FilterGateway(gType, email);
        }
        
        public long AuthenticateGateway(int gType, string email) {
            return base.Channel.AuthenticateGateway(gType, email);
        }
        
        public string SendFax(long userID, string senderName, string subject, string note, int priority, bool isRawFax, string[] recpName, string[] recpAddress, string[] documentName, object[] documentBytes) {
            return base.Channel.SendFax(userID, senderName, subject, note, priority, isRawFax, recpName, recpAddress, documentName, documentBytes);
        }
        
        public string SendMessage(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, string scheduleDate, int priority, bool isOnHold, bool mss, bool msf, bool useDefaultCP, string[] trackLabels, string[] trackValues, string[] recpName, string[] recpCompName, string[] recpAddress, bool[] recpRawFax, bool[] recpEmail, string[] recpNotifyAddr, bool[] recpIsRRFOn, bool[] recpIsRRSOn, string[] docNames, string[] docPaths, object[] docBytes, bool[] docIsMerges) {
            return base.Channel.SendMessage(userID, senderName, senderCompName, subject, note, billingCode, scheduleDate, priority, isOnHold, mss, msf, useDefaultCP, trackLabels, trackValues, recpName, recpCompName, recpAddress, recpRawFax, recpEmail, recpNotifyAddr, recpIsRRFOn, recpIsRRSOn, docNames, docPaths, docBytes, docIsMerges);
        }
        
        public string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, FXDIS.OBDocument[] documents, FXDIS.OBRecipient[] recipients, FXDIS.TrackRec[] trackings) {
            return base.Channel.Send(userID, senderName, senderCompName, subject, note, billingCode, priority, scheduleDate, isOnHold, mss, msf, useDefaultNotify, useDefaultCP, documents, recipients, trackings);
        }
        
        public string SendEmail(string userID, string senderEmail, string recpEmail, string subject, string note) {
            return base.Channel.SendEmail(userID, senderEmail, recpEmail, subject, note);
        }
        
        public object[] PurgeItems(string ID, bool debug) {
            return base.Channel.PurgeItems(ID, debug);
        }
        
        public void AutoSync(string id) {
            base.Channel.AutoSync(id);
        }
    }
}
