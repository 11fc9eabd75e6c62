namespace FXDIS
{
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="FXDIS.wfDispatcher")]
    public interface wfDispatcher
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/ServerStatus", ReplyAction="http://tempuri.org/wfDispatcher/ServerStatusResponse")]
        string ServerStatus();

        void InvokeGateway(string agentID, string licStatus, string evalInfo, string plkGW);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/QuerySchedule", ReplyAction="http://tempuri.org/wfDispatcher/QueryScheduleResponse")]
        string QuerySchedule();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetEmailQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetEmailQueueResponse")]
        QJob GetEmailQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetFtpQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetFtpQueueResponse")]
        QJob GetFtpQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetHttpQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetHttpQueueResponse")]
        QJob GetHttpQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetFileQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetFileQueueResponse")]
        QJob GetFileQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetPrintQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetPrintQueueResponse")]
        QJob GetPrintQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/GetInternalQueue", ReplyAction="http://tempuri.org/wfDispatcher/GetInternalQueueResponse")]
        QJob GetInternalQueue();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/DispatcherSendMessage", ReplyAction="http://tempuri.org/wfDispatcher/DispatcherSendMessageResponse")]
        bool DispatcherSendMessage(QJob qjob, int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/FilterGateway", ReplyAction="http://tempuri.org/wfDispatcher/FilterGatewayResponse")]
        bool FilterGateway(int gType, string email);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/AuthenticateGateway", ReplyAction="http://tempuri.org/wfDispatcher/AuthenticateGatewayResponse")]
        long AuthenticateGateway(int gType, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendFax", ReplyAction="http://tempuri.org/wfDispatcher/SendFaxResponse")]
        string SendFax(long userID, string senderName, string subject, string note, int priority, bool isRawFax, string[] recpName, string[] recpAddress, string[] documentName, object[] documentBytes);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendMessage", ReplyAction="http://tempuri.org/wfDispatcher/SendMessageResponse")]
        string SendMessage(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, string scheduleDate, int priority, bool isOnHold, bool mss, bool msf, bool useDefaultCP, string[] trackLabels, string[] trackValues, string[] recpName, string[] recpCompName, string[] recpAddress, bool[] recpRawFax, bool[] recpEmail, string[] recpNotifyAddr, bool[] recpIsRRFOn, bool[] recpIsRRSOn, string[] docNames, string[] docPaths, object[] docBytes, bool[] docIsMerges);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/Send", ReplyAction="http://tempuri.org/wfDispatcher/SendResponse")]
        string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, OBDocument[] documents, OBRecipient[] recipients, TrackRec[] trackings);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/SendEmail", ReplyAction="http://tempuri.org/wfDispatcher/SendEmailResponse")]
        string SendEmail(string userID, string senderEmail, string recpEmail, string subject, string note);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/PurgeItems", ReplyAction="http://tempuri.org/wfDispatcher/PurgeItemsResponse")]
        object[] PurgeItems(string ID, bool debug);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/AutoSync", ReplyAction="http://tempuri.org/wfDispatcher/AutoSyncResponse")]
        void AutoSync(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/UploadAttBegin", ReplyAction="http://tempuri.org/wfDispatcher/UploadAttBeginResponse")]
        string UploadAttBegin(int fileSize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/UploadAttEnd", ReplyAction="http://tempuri.org/wfDispatcher/UploadAttEndResponse")]
        string UploadAttEnd();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/wfDispatcher/UploadAtt", ReplyAction="http://tempuri.org/wfDispatcher/UploadAttResponse")]
        string UploadAtt(byte[] buffer, int length);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class wfDispatcherClient : System.ServiceModel.ClientBase<wfDispatcher>, wfDispatcher {
        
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

        public void InvokeGateway(string agentID, string licStatus, string evalInfo, string plkGW) 
        {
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

        public long AuthenticateGateway(int gType, string email)
        {
			return base.Channel.AuthenticateGateway(gType, email);
        }
        
        public string SendFax(long userID, string senderName, string subject, string note, int priority, bool isRawFax, string[] recpName, string[] recpAddress, string[] documentName, object[] documentBytes)
        {
			return base.Channel.SendFax(userID, senderName, subject, note, priority, isRawFax, recpName, recpAddress, documentName, documentBytes);
        }

        public string SendMessage(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, string scheduleDate, int priority, bool isOnHold, bool mss, bool msf, bool useDefaultCP, string[] trackLabels, string[] trackValues, string[] recpName, string[] recpCompName, string[] recpAddress, bool[] recpRawFax, bool[] recpEmail, string[] recpNotifyAddr, bool[] recpIsRRFOn, bool[] recpIsRRSOn, string[] docNames, string[] docPaths, object[] docBytes, bool[] docIsMerges)
        {
			return base.Channel.SendMessage(userID, senderName, senderCompName, subject, note, billingCode, scheduleDate, priority, isOnHold, mss, msf, useDefaultCP, trackLabels, trackValues, recpName, recpCompName, recpAddress, recpRawFax, recpEmail, recpNotifyAddr, recpIsRRFOn, recpIsRRSOn, docNames, docPaths, docBytes, docIsMerges);
        }

        public string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, OBDocument[] documents, OBRecipient[] recipients, TrackRec[] trackings) 
        {
            return base.Channel.Send(userID, senderName, senderCompName, subject, note, billingCode, priority, scheduleDate, isOnHold, mss, msf, useDefaultNotify, useDefaultCP, documents, recipients, trackings);
        }
        
        public string SendEmail(string userID, string senderEmail, string recpEmail, string subject, string note) {
            return base.Channel.SendEmail(userID, senderEmail, recpEmail, subject, note);
        }

        public object[] PurgeItems(string ID, bool debug) 
        {
			return base.Channel.PurgeItems(ID, debug);
        }
        
        public void AutoSync(string id) {
            base.Channel.AutoSync(id);
        }
        
        public string UploadAttBegin(int fileSize)
        {
			return base.Channel.UploadAttBegin(fileSize);
        }
        
        public string UploadAttEnd()
        {
			return base.Channel.UploadAttEnd();
        }
        
        public string UploadAtt(byte[] buffer, int length)
        {
			return base.Channel.UploadAtt(buffer, length);
        }
    }
}
