/*
 * Reads an Exchange mailbox's contacts over WebDAV and returns those that have a fax number as
 * FXRecipient entries. LoadExContacts chooses between two login paths. The forms-based path posts
 * the credentials to the OWA auth endpoint and sends the cookies it gets back with the search. The
 * other path attaches Negotiate and Basic credentials directly to the search request. Both send
 * the same SQL SEARCH body scoped to url + user + "/" and pass the returned givenName, sn,
 * facsimiletelephonenumber and o element lists to GetContactXML, which pairs them by index. Errors
 * reach the caller as a plain Exception carrying the original message and inner exception.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Text;
using System.Xml;
using System.IO;

/// <summary>
/// Summary description for Exchange Server
/// To read Exchange Server Contacts
/// use FXRecipient List to return Contact properties
/// </summary>
public class Exchange
{
	public Exchange()
	{		
	
	}

    /// <summary>
    /// Get contacts from Exchange Server
    /// </summary>
    /// <param name="user"></param>
    /// <param name="pass"></param>
    /// <param name="fbaEnabled"></param>
    /// <param name="url"></param>
    /// <param name="domain"></param>
    /// <returns></returns>
    public List<FXRecipient> LoadExContacts(string user, string pass, bool fbaEnabled, string url, string domain)
    {
        List<FXRecipient> contactList = new List<FXRecipient>();
            // The empty list created above is always replaced by the result of one of the two
            // loaders.
            if (fbaEnabled)
            {
                contactList = LoadContactsFBA(user, pass, domain, url);
            }
            else
            {
                contactList = LoadContactsNFBA(user, pass, domain, url);
            }
        
        return contactList;
    }
    
    
    /// <summary>
    /// Load Contacts from Exchange Server using Form Based Authentication (FBA)
    /// </summary>
    /// <param name="user"></param>
    /// <param name="pass"></param>
    /// <param name="domain"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    private List<FXRecipient> LoadContactsFBA(string user, string pass, string domain, string url)
    {
        bool fl_error = false;
        List<FXRecipient> contactList = new List<FXRecipient>();
        HttpWebRequest request = null;
        HttpWebResponse response = null;
        string webDAVContactsURI = url + user + "/";                   //..contacts/";
        string owaLoginURL = url;
        string owaAuthURL = owaLoginURL.Substring(0, owaLoginURL.IndexOf("/", 8)) + "/exchweb/bin/auth/owaauth.dll";
        string username = user;
        string password = pass;
        string destinationlink = "";
        byte[] data = null;
        byte[] data2 = null;
        Stream requestStream = null;
        Stream responseStream = null;
        XmlDocument rxmlDoc = null;
        XmlNodeList rnodesFirstName = null;
        XmlNodeList rnodesLastName = null;
        XmlNodeList rnodesPhoneNumber = null;
        XmlNodeList rnodesCompany = null;
        try
        {
            destinationlink = owaLoginURL;
            // The scope is escaped so the folder address cannot close the quoted SQL scope or
            // break the XML. The WHERE clause keeps only contacts that have a fax number.
            string requestBody = "<?xml version=\"1.0\"?><D:searchrequest xmlns:D = \"DAV:\" ><D:sql>SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\"  FROM SCOPE ('DEEP TRAVERSAL OF \"" + EscapeScope(webDAVContactsURI) + "\"')WHERE \"urn:schemas:contacts:facsimiletelephonenumber\" is not null</D:sql></D:searchrequest>";
            // One cookie container serves both requests, so the cookies set by the auth POST are
            // sent with the SEARCH.
            System.Net.CookieContainer cookies = new System.Net.CookieContainer();

            //Get cookies for owa
            request = (HttpWebRequest)HttpWebRequest.Create(owaAuthURL);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.KeepAlive = false;
            request.ContentType = "application/x-www-form-urlencoded";
            data2 = Encoding.UTF8.GetBytes(string.Format("destination={0}&username={1}&password={2}", Uri.EscapeDataString(destinationlink), Uri.EscapeDataString(domain + "\\" + username), Uri.EscapeDataString(password)));
            request.ContentLength = data2.Length;
            requestStream = request.GetRequestStream();
            requestStream.Write(data2, 0, data2.Length);
            requestStream.Close();
            response = (HttpWebResponse)request.GetResponse();
            // The auth response body is not read; only the cookies it stored in the container are
            // used afterwards.
            response.Close();

            //Get From contact folder
            request = (HttpWebRequest)HttpWebRequest.Create(webDAVContactsURI);
            request.CookieContainer = cookies;
            // SEARCH is the WebDAV method; the SQL in the body selects given name, surname, fax
            // number and company.
            request.Method = "SEARCH";
            request.KeepAlive = false;
            request.ContentType = "text/xml";
            data = Encoding.UTF8.GetBytes(requestBody);
            request.ContentLength = data.Length;
            requestStream = request.GetRequestStream();
            requestStream.Write(data, 0, data.Length);
            requestStream.Close();
            response = (HttpWebResponse)request.GetResponse();
            responseStream = response.GetResponseStream();
            rxmlDoc = new XmlDocument();
            rxmlDoc.Load(responseStream);
            // The tag names carry the d: prefix, so GetElementsByTagName matches them only when
            // the server's reply uses that prefix.
            rnodesFirstName = rxmlDoc.GetElementsByTagName("d:givenName");
            rnodesLastName = rxmlDoc.GetElementsByTagName("d:sn");
            rnodesPhoneNumber = rxmlDoc.GetElementsByTagName("d:facsimiletelephonenumber");
            rnodesCompany = rxmlDoc.GetElementsByTagName("d:o");
            contactList = GetContactXML(
                rnodesFirstName,
                rnodesLastName,
                rnodesPhoneNumber,
                rnodesCompany);
            responseStream.Close();
            response.Close();
            requestStream.Close();
            request.Abort();
        }
        catch (Exception notProperlyConfigured)
        {
            // The rethrow keeps only the message and the inner exception. Callers see a plain
            // Exception, not the original type. A response already received is closed here.
            fl_error = true;
            if (response != null) { response.Close(); }
            throw new Exception(notProperlyConfigured.Message, notProperlyConfigured.InnerException);
        }
        finally
        {
            // On the success path finally closes the streams and aborts the request. On error the
            // catch has already closed the response, and these lines are skipped.
            if (!fl_error)
            {
                responseStream.Close();
                response.Close();
                requestStream.Close();
                request.Abort();
            }
        }        

        return contactList;
    }
    
    /// <summary>
    /// Contacts from Non Form Based Authentication (Negotiate or NTLM)
    /// </summary>
    /// <param name="user"></param>
    /// <param name="pass"></param>
    /// <param name="domain"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    private List<FXRecipient> LoadContactsNFBA(string user, string pass, string domain, string url)
    {
        bool fl_error = false;
        List<FXRecipient> contactList = new List<FXRecipient>();
        HttpWebRequest request = null;
        HttpWebResponse response = null;
        string webDAVContactsURI = url + user + "/";                   //..contacts/";
        string username = user;
        string password = pass;
        string requestBody = "";
        byte[] data = null;
        Stream requestStream = null;
        Stream responseStream = null;
        XmlDocument rxmlDoc = null;
        XmlNodeList rnodesFirstName = null;
        XmlNodeList rnodesLastName = null;
        XmlNodeList rnodesPhoneNumber = null;
        XmlNodeList rnodesCompany = null;
        try
        {
            requestBody = "<?xml version=\"1.0\"?><D:searchrequest xmlns:D = \"DAV:\" ><D:sql>SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\"  FROM SCOPE ('DEEP TRAVERSAL OF \"" + EscapeScope(webDAVContactsURI) + "\"')WHERE \"urn:schemas:contacts:facsimiletelephonenumber\" is not null</D:sql></D:searchrequest>";
            // Negotiate and Basic are both registered for the folder URI, so the request can
            // answer whichever of the two schemes the server challenges with.
            CredentialCache credentialCache = new CredentialCache();
            credentialCache.Add(new Uri(webDAVContactsURI), "Negotiate", new NetworkCredential(username, password, domain));
            credentialCache.Add(new Uri(webDAVContactsURI), "Basic", new NetworkCredential(username, password, domain));

            //Get from Contact folder
            request = (HttpWebRequest)HttpWebRequest.Create(webDAVContactsURI);
            request.Credentials = credentialCache;
            request.Method = "SEARCH";
            request.KeepAlive = true;
            request.ContentType = "text/xml";
            data = Encoding.UTF8.GetBytes(requestBody);
            request.ContentLength = data.Length;
            requestStream = request.GetRequestStream();
            requestStream.Write(data, 0, data.Length);
            requestStream.Close();
            response = (HttpWebResponse)request.GetResponse();
            responseStream = response.GetResponseStream();
            rxmlDoc = new XmlDocument();
            rxmlDoc.Load(responseStream);
            rnodesLastName = rxmlDoc.GetElementsByTagName("d:sn");
            rnodesFirstName = rxmlDoc.GetElementsByTagName("d:givenName");
            rnodesPhoneNumber = rxmlDoc.GetElementsByTagName("d:facsimiletelephonenumber");
            rnodesCompany = rxmlDoc.GetElementsByTagName("d:o");
            contactList = GetContactXML(
                rnodesFirstName,
                rnodesLastName,
                rnodesPhoneNumber,
                rnodesCompany);
            responseStream.Close();
            response.Close();
            requestStream.Close();
            request.Abort();
        }
        catch (Exception notProperlyConfigured)
        {
            // Same rethrow as the forms path: a plain Exception with the original message and
            // inner exception, after closing any response received.
            fl_error = true;
            if (response != null) { response.Close(); }
            throw new Exception(notProperlyConfigured.Message, notProperlyConfigured.InnerException); 
        }
        finally
        {
            // Runs only on success; on error the catch has already closed the response.
            if (!fl_error)
            {
                requestStream.Close();
                request.Abort();
                response.Close();
                responseStream.Close();
            }
        }

        return contactList;
    }

    /// <summary>
    /// Make the folder address safe to place inside the WebDAV search query
    /// </summary>
    /// <param name="uri"></param>
    /// <returns></returns>
    private static string EscapeScope(string uri)
    {
        // Quotes become %22 and %27 so they cannot close the quoted scope in the query.
        // SecurityElement.Escape then escapes the XML characters, so a'b&c becomes a%27b&amp;c.
        return System.Security.SecurityElement.Escape(uri.Replace("\"", "%22").Replace("'", "%27"));
    }

    /// <summary>
    /// Build the recipient list from the contact nodes
    /// </summary>
    /// <param name="fnNode"></param>
    /// <param name="lnNode"></param>
    /// <param name="faxNode"></param>
    /// <param name="compNode"></param>
    /// <returns></returns>
    private List<FXRecipient> GetContactXML(
        XmlNodeList fnNode, 
        XmlNodeList lnNode, 
        XmlNodeList faxNode, 
        XmlNodeList compNode)
    {
       List<FXRecipient> contactList = new List<FXRecipient>();

       // Entries are paired by index across the four lists, using fnNode's count as the length. If
       // another list is shorter, Item returns null and InnerText throws. For example, given names
       // Ann and Bo with surnames Lee and Ng give "Ann Lee" and "Bo Ng".
       for (int i = 0; i < fnNode.Count; i++)             
       {
           string fName, lName, fax, company;
           fName = fnNode.Item(i).InnerText;
           lName = lnNode.Item(i).InnerText;
           fax = faxNode.Item(i).InnerText;
           company = compNode.Item(i).InnerText;
           // The name is the given name and surname joined by a space, so a contact with only a
           // surname gets a leading space. The remaining arguments are two empty strings and
           // false.
           FXRecipient contact = new FXRecipient((fName + " " + lName), company, fax, "", "", false);
           contactList.Add(contact);
       }
       return contactList;
   }
}
