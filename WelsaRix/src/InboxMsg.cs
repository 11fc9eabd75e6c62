/// <summary>
/// OSA Message Class
///  <para>long AddressID</para>
/// <para>string RecipientName</para>
/// <para>string RecipientCompany</para>
/// <para>string RecipientFax</para>
/// <para>string RecipientEmail</para>
/// <para>string RecipientNotifyEmail</para>
/// <para>bool IsRaw</para>
/// </summary>
public class InboxMsg
{
	public long AddressID
	{
		get { return addressID; }
		set { addressID = value; }
	}
	public string RecipientName
	{
		get { return recipientName; }
		set { recipientName = value; }
	}
	public string RecipientCompany
	{
		get { return recipientCompany; }
		set { recipientCompany = value; }
	}
	public string RecipientFax
	{
		get { return recipientFax; }
		set { recipientFax = value; }
	}
	public string RecipientEmail
	{
		get { return recipientEmail; }
		set { recipientEmail = value; }
	}
	public string RecipientNotifyEmail
	{
		get { return recipientNotifyEmail; }
		set { recipientNotifyEmail = value; }
	}
	public bool IsRaw
	{
		get { return isRaw; }
		set { isRaw = value; }
	}
   
    //properties
	private long addressID;
	/// <summary>
	/// A new instance has AddressID 0 and IsRaw false. Strings start empty, but a null passed to a
	/// constructor or setter is stored as null.
	/// </summary>
	private bool isRaw;
	private string recipientName = string.Empty;
	private string recipientCompany = string.Empty;
	private string recipientFax = string.Empty;
	private string recipientEmail = string.Empty;
	private string recipientNotifyEmail = string.Empty;

    /// <summary>
    /// Constructor with Recipient Properties
    /// </summary>
    /// <param name="name"></param>
    /// <param name="company"></param>
    /// <param name="fax"></param>
    /// <param name="email"></param>
    /// <param name="notifyemail"></param>
    /// <param name="israw"></param>
    public InboxMsg(string name, string company, string fax, string email, string notifyemail, bool israw)
	{
		// This overload leaves AddressID at 0. Use the other overload when the address is known.
		IsRaw = israw;
		RecipientCompany = company;
		RecipientEmail = email;
		RecipientFax = fax;
		RecipientNotifyEmail = notifyemail;
		RecipientName = name;
	}

    /// <summary>
    /// Constructor with Recipient Properties including adressID 
    /// </summary>
    /// <param name="name"></param>
    /// <param name="company"></param>
    /// <param name="fax"></param>
    /// <param name="email"></param>
    /// <param name="notifyemail"></param>
    /// <param name="israw"></param>
    public InboxMsg(string name, string company, string fax, string email,string notifyemail, bool israw, long addressID)
    {
        IsRaw = israw;
        RecipientCompany = company;
        RecipientEmail = email;
        RecipientFax = fax;
        RecipientNotifyEmail = notifyemail;
        RecipientName = name;
        // Only this overload sets AddressID. It writes the field directly, which has the same
        // effect as the property setter.
        this.addressID = addressID;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public InboxMsg() { }

}
