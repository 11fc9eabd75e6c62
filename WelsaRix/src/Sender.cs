/// <summary>
/// Summary description for Sender
/// </summary>
public class Sender
{
	/// <summary>
	/// Sender Properties
    /// <para>string SenderName { get; set; }</para>
    /// <para>string SenderEmail { get; set; }</para>
    /// <para>string SenderFax { get; set; }</para>
    /// <para>string SenderPhone { get; set; }</para>
    /// <para>string SenderCompany { get; set; }</para>
    /// <para>string SenderUN { get; set; }</para>
    /// <para>string SenderPWD { get; set; }</para>
	/// </summary>
	private string senderEmail = string.Empty;
	/// <summary>
	/// Every field starts as an empty string, so an unset property reads as empty rather than null.
	/// Only an explicit null assignment makes one null.
	/// </summary>
	private string senderName = string.Empty;
	private string senderCompany = string.Empty;
	private string senderPhone = string.Empty;
	private string senderFax = string.Empty;
    //below properties are for exchange server to retrive the Contact list
	private string senderUN = string.Empty;
	private string senderPWD = string.Empty;

	public string SenderName
	{
		get { return senderName; }
		set { senderName = value; }
	}
	public string SenderEmail
	{
		get { return senderEmail; }
		set { senderEmail = value; }
	}
	public string SenderFax
	{
		get { return senderFax; }
		set { senderFax = value; }
	}
	public string SenderPhone
	{
		get { return senderPhone; }
		set { senderPhone = value; }
	}
	public string SenderCompany
	{
		get { return senderCompany; }
		set { senderCompany = value; }
	}
	//below properties are for exchange server to retrieve the Contact list
	public string SenderUN
	{
		// SenderUN and SenderPWD are stored and returned exactly as given. Nothing in this class
		// checks or changes them.
		get { return senderUN; }
		set { senderUN = value; }
	}
	public string SenderPWD
	{
		get { return senderPWD; }
		set { senderPWD = value; }
	}
}
