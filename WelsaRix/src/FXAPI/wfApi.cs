namespace FXAPI {
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wfApiSoap", Namespace="http://tempuri.org/")]
    public partial class wfApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public wfApi() {
            string urlSetting = System.Configuration.ConfigurationManager.AppSettings["FXAPI.wfApi"];
            if ((urlSetting != null)) {
                this.Url = urlSetting;
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/AuthenticateUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public long AuthenticateUser(string userName, string password) {
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        userName,
                        password});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetMessageDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetMessageDetails(string messageID) {
            object[] results = this.Invoke("GetMessageDetails", new object[] {
                        messageID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("http://tempuri.org/DownloadMessageByte", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string DownloadMessageByte(string messageID, int docType, string fileType, int pageIndex, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] buffer) {
            object[] results = this.Invoke("DownloadMessageByte", new object[] {
                        messageID,
                        docType,
                        fileType,
                        pageIndex});
            buffer = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
    }
}
