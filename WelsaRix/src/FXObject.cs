/*
 * Holds the settings of one fax message (FXObject) and of one recipient (FXRecipient) as plain
 * property bags. Each property reads and writes one private field with no checks, so callers fill
 * an object field by field or through a FXRecipient constructor. Unset strings stay empty rather
 * than null, and the numeric and flag fields start at fixed defaults.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Summary description for FXObject
/// </summary>
public class FXObject
{
    //Configuration Vars
    #region conf
    #region Vars

    private int priority = 50;
    /// <summary>
    /// Username and Password are kept as given, with no encoding or trimming.
    /// </summary>
    private string user = String.Empty;
    private string pass = String.Empty;
    private string attachmentName = String.Empty;
    private string attachmentPath = String.Empty;
    private string msgSchedule = String.Empty;
    private string billingCode = String.Empty;
    private string msgTracking = String.Empty;
    private string msgSubject = String.Empty;
    private string msgNote = String.Empty;
    /// <summary>
    /// Assigning null through a setter replaces the empty-string default, so readers must not
    /// assume these strings are non-null.
    /// </summary>
    private string msgEmNotify = String.Empty;
    
    
    

    private bool isOnHold = false;
    /// <summary>
    /// msf backs NotifyOnFail and mss backs NotifyOnSucess; the two letters differ only at the end,
    /// so match them carefully when editing.
    /// </summary>
    private bool msf = false;
    private bool mss = false;

    #endregion
        
    public FXObject()
    {
    }


    #region Getters and Setters
    /// <summary>
    /// Priority starts at 50 until set; the setter takes any int, negative or large, without a
    /// range check.
    /// </summary>
    public int Priority
    {
        get { return priority; }
        set { priority = value; }
    }
    public string Username
    {
        get { return user; }
        set { user = value; }
    }
    public string Password
    {
        get { return pass; }
        set { pass = value; }
    }
    public string AttachmentName
    {
        get { return attachmentName; }
        set { attachmentName = value; }
    }
    public string AttachmentPath
    {
        get { return attachmentPath; }
        set { attachmentPath = value; }
    }
    public string MessageSchedule
    {
        get { return msgSchedule; }
        set { msgSchedule = value; }
    }
    public string BillingCode
    {
        get { return billingCode; }
        set { billingCode = value; }
    }
    public string MessageTracking
    {
        get { return msgTracking; }
        set { msgTracking = value; }
    }
    public string MessageSubject
    {
        get { return msgSubject; }
        set { msgSubject = value; }
    }
    public string MessageNote
    {
        get { return msgNote; }
        set { msgNote = value; }
    }
    public string MessageEmailNotify
    {
        get { return msgEmNotify; }
        set { msgEmNotify = value; }
    }

    /// <summary>
    /// IsOnHold starts false and changes only through this setter.
    /// </summary>
    public bool IsOnHold
    {
        get { return isOnHold; }
        set { isOnHold = value; }
    }
    /// <summary>
    /// The property name keeps its spelling as shown, so callers must use NotifyOnSucess.
    /// </summary>
    public bool NotifyOnSucess
    {
        get { return mss; }
        set { mss = value; }
    }
    public bool NotifyOnFail
    {
        get { return msf; }
        set { msf = value; }
    }
    #endregion
    #endregion
}

/// <summary>
/// Summary description for FXRecipient
/// </summary>
public class FXRecipient
{

    #region Getters and Setters
    /// <summary>
    /// AddressID is a string, and its default is the text "0" rather than empty.
    /// </summary>
    public string AddressID
    {
        get
        { return addressID; }
        set
        { addressID = value; }
    }
    public string RecipientName
    {
        get
        { return recipientName; }
        set
        { recipientName = value; }
    }

    public string RecipientCompany
    {
        get
        { return recipientCompany; }
        set
        { recipientCompany = value; }
    }

    public string RecipientFax
    {
        get
        { return recipientFax; }
        set
        { recipientFax = value; }
    }
    public string RecipientEmail
    {
        get
        { return recipientEmail; }
        set
        { recipientEmail = value; }
    }

    public string RecipientNotifyEmail
    {
        get
        { return recipientNotifyEmail; }
        set
        { recipientNotifyEmail = value; }
    }

    /// <summary>
    /// IsRaw starts false; the constructors copy the israw argument into it.
    /// </summary>
    public bool IsRaw
    {
        get
        { return isRaw; }
        set
        { isRaw = value; }
    }
    #endregion
    #region Vars
    private string recipientName = String.Empty;
    private string recipientCompany = String.Empty;
    private string recipientFax = String.Empty;
    private string recipientEmail = String.Empty;
    private string recipientNotifyEmail = String.Empty;
    private bool isRaw = false;
    /// <summary>
    /// The six-argument and parameterless constructors leave addressID at "0"; only the
    /// seven-argument one replaces it.
    /// </summary>
    private string addressID = "0";
#endregion

    /// <summary>
    /// Copies each argument into its field, so a null argument is stored as null.
    /// </summary>
    public FXRecipient(string name, string company, string fax, string email, string notifyemail, bool israw)
    {
        isRaw = israw;
        recipientCompany = company;
        recipientEmail = email;
        recipientFax = fax;
        recipientNotifyEmail = notifyemail;
        recipientName = name;
        
    }

    /// <summary>
    /// Same as the six-argument constructor, plus the given addressID, which may overwrite "0" with
    /// null.
    /// </summary>
    public FXRecipient(string name, string company, string fax, string email, string notifyemail, bool israw,string addressID)
    {
        isRaw = israw;
        recipientCompany = company;
        recipientEmail = email;
        recipientFax = fax;
        recipientNotifyEmail = notifyemail;
        recipientName = name;
        this.addressID = addressID;
    }
    /// <summary>
    /// Leaves every field at its declared default: empty strings, IsRaw false and AddressID "0".
    /// </summary>
    public FXRecipient()
    {
        
    }
}
