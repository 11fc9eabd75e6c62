/*
 * Signs a user in to the fax service, either from a typed name and password or through single
 * sign-on values carried in the device session. It then seeds the session state that the fax pages
 * read. OnInit loads the device session and stylesheet. On a first request with an SSO login name,
 * Page_Load strips any domain prefix and calls SSOLogin, while the submit button calls
 * AuthenticateUser instead. Each path rejects a few reserved ids, then stores the login id, empty
 * recipient and attachment lists, FTP and server settings, and optional Exchange settings. It
 * loads the sender's details from the database into Session["sender"], creates Session["faxObj"],
 * and redirects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using System.Data;

public partial class login : System.Web.UI.Page
{
    protected DeviceSession current_session;
    private Log logger;

    /// <summary>
    /// Copied from the device session's single sign-on values: securekey takes the employee ID and
    /// displayname takes the domain name.
    /// </summary>
    private String username = String.Empty, displayname = String.Empty, emailAddress = String.Empty, securekey = String.Empty;
    /// <summary>
    /// Replaced on every load from the SSOLoginWith setting; a value of email, in any case, adds
    /// one more lookup in SSOLogin.
    /// </summary>
    private String ssoLoginWith = "username";

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));

        lblError.Text = String.Empty;
        // Read on postbacks too; a missing SSOLoginWith setting makes ToString throw
        // NullReferenceException.
        ssoLoginWith = System.Configuration.ConfigurationManager.AppSettings["SSOLoginWith"].ToString().Trim();
        // Single sign-on runs only on the first request and only when the device supplied a login
        // name; without a device session the form is shown.
        if (!IsPostBack && current_session != null && !String.IsNullOrEmpty(current_session.SSOloginName))
        {
            username = current_session.SSOloginName;
            displayname = current_session.SSOdomainName;
            emailAddress = current_session.SSOemailAddress;
            securekey = current_session.SSOemployeeID;

            if (current_session.SSOloginName.Contains(@"\"))
            {
                string[] splt = current_session.SSOloginName.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
                if (splt.Length > 1)
                    username = splt[splt.Length - 1];
                else
                    username = splt[0];

                logger.DebugLog("captured UN: " + username + " splt len: " + splt.Length);
            }
            else
            {
                username = current_session.SSOloginName;
            }
            logger.DebugLog(String.Format("SSO Metadata: UN={0}; DN={1}; Email={2}", username, displayname, emailAddress));
            this.SSOLogin(username, emailAddress, securekey);
        }
    }

    protected override void OnInit(EventArgs e)
    {
        CommonOSA.BaseHelper.Load(Request);
        current_session = Helper.GetSession(Request);
        // When no session is found, OnInit returns before the stylesheet and base.OnInit, and
        // current_session stays null, so Page_Load's single sign-on test fails.
        if (current_session == null)
        {
            return;
        }
        activeStyleSheet.Text = "<link rel='stylesheet' type='text/css' href='" + current_session.cssFile + ".css'>";
        base.OnInit(e);
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FXAPI.wfApi server = new FXAPI.wfApi();
        Int64 login_id;

        // The returned id doubles as a status: 0, 1 and 2 count as failure, and any other value,
        // e.g. 2150, is used as the login id.
        login_id = server.AuthenticateUser(txtUN.Text.Trim(), txtPwd.Text.Trim());
        logger.DebugLog("login id: " + login_id.ToString());

        // check and redirect
        if (login_id != 0 && login_id != 1 && login_id != 2)
        {            
            Session["UID"] = login_id;
            Session["recipients"] = new List<FXRecipient>();
            Session["attachDocs"] = new List<AttachDoc>();
            // Settings are copied into the session for later pages; a missing key makes ToString
            // throw NullReferenceException.
            Session["ftpIP"] = System.Configuration.ConfigurationManager.AppSettings["FTPServerIP"].ToString();
            Session["ftpDir"] = System.Configuration.ConfigurationManager.AppSettings["FTPLocalDir"].ToString();
            Session["ftpUN"] = System.Configuration.ConfigurationManager.AppSettings["FTPUsername"].ToString();
            Session["ftpPWD"] = System.Configuration.ConfigurationManager.AppSettings["FTPPass"].ToString();
            // fxIP is stored before RetrieveUserInfo runs, because that call reads its server
            // address from it.
            Session["fxIP"] = System.Configuration.ConfigurationManager.AppSettings["WelsaRixIP"].ToString();

            // check exchange server
            bool enEx = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("EnableExchange"));
            Session["enEx"] = enEx;
            // enEx comes from Convert.ToBoolean. It is false for a missing setting, parses true or
            // false in any case, and throws FormatException on other text.
            if (enEx)
            {
                Session["EX2007"] = System.Configuration.ConfigurationManager.AppSettings["EX2007"].ToString();
                Session["ExchangeAddr"] = System.Configuration.ConfigurationManager.AppSettings["ExchangeAddress"].ToString();
                Session["ExchangeFBA"] = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeFBA"));
                Session["ExDomain"] = System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeDomain");
            }

            // get login user info
            RetrieveUserInfo(login_id.ToString(), Session["fxIP"].ToString());

            // create fax object
            FXObject fxObj = new FXObject();
            fxObj.Username = txtUN.Text.Trim();
            // The password is kept in the fax object as typed, only trimmed.
            fxObj.Password = txtPwd.Text.Trim();
            Session["faxObj"] = fxObj;

            // redirect to main page after success login
            Response.Redirect("fxMainMenu.aspx");

        }
        else
        {
            // On failure the form stays shown with this message, and nothing is added to the
            // session.
            lblError.Text = "Login Failed";
            logger.SysLog("Login function");
        }

    }

    /// <summary>
    /// get and put User into session variable
    /// </summary>
    /// <param name="uid">User ID</param>       
    /// <param name="server">Server IP Address</param>   
    private void RetrieveUserInfo(String uid, String server)
    {
        // Selects the user's self-contact display name, a company name from a per-user setting,
        // and the primary addresses of types 1, 2 and 10, read as email, fax and phone. ISNULL
        // turns absent addresses into empty strings, while columns 0 and 1 are read as returned,
        // so a null in either makes GetString throw and the catch below logs it.
        string queryString = "SELECT c.xDisplayName" +
                                                   ",dbo.fxfn_User_Cfg_get(c.xUserID, N'COMPANY.NAME') AS xCompName " +
                                                   ",ISNULL(email.xDisplayAddress,N'') " +
                                                   ",ISNULL(fax.xDisplayAddress,N'')" +
                                                   ",ISNULL(phone.xDisplayAddress,N'')" +
                                           "FROM dbo.fxtb_Contacts c" +
                                                   " LEFT JOIN dbo.fxtb_Contact_Addresses email ON (c.xContactID = email.xContactID AND email.xAddressTypeID = 1 AND email.xIsPrimary = 1)" +
                                                   " LEFT JOIN dbo.fxtb_Contact_Addresses fax ON (c.xContactID = fax.xContactID AND fax.xAddressTypeID = 2 AND fax.xIsPrimary = 1)" +
                                                   " LEFT JOIN dbo.fxtb_Contact_Addresses phone ON (c.xContactID = phone.xContactID AND phone.xAddressTypeID = 10 AND phone.xIsPrimary = 1)" +
                                           "WHERE c.xUserID = @uid AND c.xIsSelfContact = 1;";

        string connectionString = Helper.GetConnectionString(server);
        System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(connectionString);
        System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand(queryString, myConnection);
        // The id is sent as the @uid parameter value rather than as part of the SQL text.
        myCommand.Parameters.AddWithValue("@uid", uid);

        try
        {
            myConnection.Open();
            IDataReader myReader = myCommand.ExecuteReader();
            // Each row replaces Session["sender"], so the last row wins; with no row, no sender is
            // stored.
            while (myReader.Read())
            {
                Sender s = new Sender();
                // The name and password come from the text boxes. On the single sign-on path,
                // txtUN was set to the signed-on name just before this call.
                s.SenderPWD = txtPwd.Text.Trim();
                s.SenderUN = txtUN.Text.Trim();
                s.SenderCompany = myReader.GetString(1);
                s.SenderEmail = myReader.GetString(2);
                s.SenderFax = myReader.GetString(3);
                s.SenderName = myReader.GetString(0);
                s.SenderPhone = myReader.GetString(4);

                Session["sender"] = s;
            }
            myConnection.Close();
        }
        catch (Exception ex)
        {
            logger.SysLog("Retrieve user info: " + ex.Message);
        }
        finally
        {
            // Runs on both success and failure; closing a connection that is already closed is
            // allowed.
            myConnection.Close();
        }
    }

    /// <summary>
    /// Tries the dispatcher in a fixed order and moves on while the id is below 1000. It first
    /// tries type 2 with the name, or type 1 with the email when the name is empty. It then tries
    /// type 1 with the email and, when SSOLoginWith is email, type 2 with the email. Example: the
    /// name lookup returns 5 and the email lookup returns 2150, so 2150 is used.
    /// </summary>
    private void SSOLogin(String username, String email, String secretKey)
    {
        Int64 login_id = 0;
        FXDIS.wfDispatcherClient server = new FXDIS.wfDispatcherClient();

        server.Open();        
        // With both name and email empty, login_id stays 0, and the next step still calls type 1
        // with the empty email.
        if (!String.IsNullOrEmpty(username))
        {
            login_id = server.AuthenticateGateway(2, username);
        }
        else if (!String.IsNullOrEmpty(email))
        {
            login_id = server.AuthenticateGateway(1, email);
        }

        if (login_id < 1000)
            login_id = server.AuthenticateGateway(1, email);

        if (login_id < 1000 && ssoLoginWith.Equals("email", StringComparison.InvariantCultureIgnoreCase))
        {
            login_id = server.AuthenticateGateway(2, email);
        }
        server.Close();

        logger.DebugLog("login id: " + login_id.ToString());

        // check and redirect
        if (login_id != 0 && login_id != 1 && login_id != 2 && login_id != -1)
        {
            Session["UID"] = login_id;
            Session["recipients"] = new List<FXRecipient>();
            Session["attachDocs"] = new List<AttachDoc>();
            Session["ftpIP"] = System.Configuration.ConfigurationManager.AppSettings["FTPServerIP"].ToString();
            Session["ftpDir"] = System.Configuration.ConfigurationManager.AppSettings["FTPLocalDir"].ToString();
            Session["ftpUN"] = System.Configuration.ConfigurationManager.AppSettings["FTPUsername"].ToString();
            Session["ftpPWD"] = System.Configuration.ConfigurationManager.AppSettings["FTPPass"].ToString();
            Session["fxIP"] = System.Configuration.ConfigurationManager.AppSettings["WelsaRixIP"].ToString();

            // check exchange server
            bool enEx = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("EnableExchange"));
            Session["enEx"] = enEx;
            if (enEx)
            {
                Session["EX2007"] = System.Configuration.ConfigurationManager.AppSettings["EX2007"].ToString();
                Session["ExchangeAddr"] = System.Configuration.ConfigurationManager.AppSettings["ExchangeAddress"].ToString();
                Session["ExchangeFBA"] = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeFBA"));
                Session["ExDomain"] = System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeDomain");
            }

            // The sender and the fax object take the signed-on user's name, as a typed one would be.
            txtUN.Text = username;

            // get login user info
            RetrieveUserInfo(login_id.ToString(), Session["fxIP"].ToString());

            // create fax object
            FXObject fxObj = new FXObject();
            fxObj.Username = txtUN.Text.Trim();
            fxObj.Password = txtPwd.Text.Trim();
            Session["faxObj"] = fxObj;

            // redirect to main page after success login
            // Only ids above 2000 go to the main menu; ids from 1000 to 2000 return to the login
            // page, which then shows its form instead of signing on again.
            if (login_id > 2000)
                Response.Redirect("fxMainMenu.aspx");
            else
            {
                // Clearing the login name and saving the session makes Page_Load's single sign-on
                // test fail on the next load, so the form is shown instead of another attempt.
                current_session.SSOloginName = null;
                CommonOSA.BaseHelper.Save(Request);
                Response.Redirect("login.aspx");
            }
        }
        else
        {
            lblError.Text = "Login Failed";
            logger.SysLog("Login function");
        }
    }

    /// <summary>
    /// Decodes the base64 text, takes the UTF-16 bytes of the key and vector strings, and decrypts
    /// with Rijndael in its default CBC mode with PKCS7 padding. The plaintext is read back as
    /// UTF-16. Example: a 16-character vector gives 32 bytes, and so a 256-bit block; a
    /// 16-character key likewise gives a 256-bit key. Strings whose bytes come to anything other
    /// than 16, 24 or 32 make the assignments throw CryptographicException.
    /// </summary>
    private string DecryptPasswordEncryptedByLanratra(string encryptedPasswordAsBase64, string sharedSecretKey, string sharedSecretVector)
    {
        byte[] encryptedBytes = System.Convert.FromBase64String(encryptedPasswordAsBase64);
        byte[] vector = Encoding.Unicode.GetBytes(sharedSecretVector);
        System.Security.Cryptography.SymmetricAlgorithm blockCipher = new RijndaelManaged();
        blockCipher.Key = Encoding.Unicode.GetBytes(sharedSecretKey);
        // The block size is set before the IV because the IV must match the current block size, or
        // the assignment throws.
        blockCipher.BlockSize = vector.Length * 8;
        blockCipher.IV = vector;

        using (System.Security.Cryptography.ICryptoTransform decryptor = blockCipher.CreateDecryptor())
        {
            using (MemoryStream memoryStreamDecrypt = new MemoryStream(encryptedBytes))
            {
                using (System.Security.Cryptography.CryptoStream cryptoStreamDecrypt = new System.Security.Cryptography.CryptoStream(memoryStreamDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                {
                    // Decrypted text is never longer than the ciphertext, so a buffer of that
                    // length holds it, and decryptedCount limits the string to the bytes actually
                    // read.
                    byte[] decryptedBytes = new byte[encryptedBytes.Length];
                    int decryptedCount = cryptoStreamDecrypt.Read(decryptedBytes, 0, decryptedBytes.Length);
                    return Encoding.Unicode.GetString(decryptedBytes, 0, decryptedCount);
                }
            }
        }
    }
    /// <summary>
    /// Get DefaultProfile of OSA.
    /// </summary>    
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    /// <summary>
    /// Get ASP.global_asax object of OSA.
    /// </summary>    
    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
}
