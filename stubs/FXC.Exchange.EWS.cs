// Stands in for the mail client library's Exchange Web Services reader (FXC.Exchange): only the members fxAddressBook
// calls. GetContacts does an EWS FindItem on the contacts folder over HTTP with the given credentials.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace FXC.Exchange
{
    public class EWSContact
    {
        public string DisplayName;
        public string CompanyName;
        public string Address;
        public string NotifyAddress;
        public string AddressID;
    }

    public class EWS
    {
        const string T = "http://schemas.microsoft.com/exchange/services/2006/types";
        const string M = "http://schemas.microsoft.com/exchange/services/2006/messages";
        string url;
        NetworkCredential credential;

        public EWS(string url, string domain, string user, string password)
        {
            this.url = url.TrimEnd('/') + "/EWS/Exchange.asmx";
            credential = new NetworkCredential(user, password, domain);
        }

        // EWS keeps no connection: each call carries the credentials.
        public void Connect()
        {
        }

        // isPublic: the public contacts folder instead of the user's own.
        public List<EWSContact> GetContacts(bool isPublic)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\""
                + " xmlns:t=\"" + T + "\" xmlns:m=\"" + M + "\"><soap:Body><m:FindItem Traversal=\"Shallow\"><m:ItemShape>"
                + "<t:BaseShape>AllProperties</t:BaseShape></m:ItemShape><m:ParentFolderIds><t:DistinguishedFolderId Id=\""
                + (isPublic ? "publicfoldersroot" : "contacts") + "\"/></m:ParentFolderIds></m:FindItem></soap:Body></soap:Envelope>";
            byte[] data = Encoding.UTF8.GetBytes(body);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"" + M + "/FindItem\"");
            request.Credentials = credential;
            request.ServicePoint.Expect100Continue = false;
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);

            XmlDocument doc = new XmlDocument();
            using (WebResponse response = request.GetResponse())
                doc.Load(response.GetResponseStream());
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("t", T);

            List<EWSContact> contacts = new List<EWSContact>();
            foreach (XmlElement c in doc.GetElementsByTagName("Contact", T))
            {
                EWSContact contact = new EWSContact();
                contact.DisplayName = Text(c, ns, "t:DisplayName");
                contact.CompanyName = Text(c, ns, "t:CompanyName");
                contact.Address = Text(c, ns, "t:PhoneNumbers/t:Entry[@Key='BusinessFax' or @Key='HomeFax' or @Key='OtherFax']");
                contact.NotifyAddress = Text(c, ns, "t:EmailAddresses/t:Entry");
                XmlElement id = (XmlElement)c.SelectSingleNode("t:ItemId", ns);
                contact.AddressID = id == null ? string.Empty : id.GetAttribute("Id");
                contacts.Add(contact);
            }
            return contacts;
        }

        static string Text(XmlElement e, XmlNamespaceManager ns, string path)
        {
            XmlNode n = e.SelectSingleNode(path, ns);
            return n == null ? string.Empty : n.InnerText.Trim();
        }
    }
}
