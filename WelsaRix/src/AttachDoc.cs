/// <summary>
/// Summary description for Attachment
/// </summary>
public class AttachDoc
{
	/// <summary>
	/// Attachment Properties
	/// <para>string CoverPageID { get; set; }</para>
    /// <para>string CoverPageName { get; set; }</para>
    /// <para>string CoverPagePath { get; set; }</para>
    /// <para>bool IsMergeDoc { get; set; }</para>
	/// </summary>
	private string cpID = string.Empty;
	private string cpName = string.Empty;
    private string cpPath = string.Empty;
	/// <summary>
	/// Merging is on by default. A new AttachDoc has IsMergeDoc true and its three strings empty.
	/// </summary>
	private bool ismerge = true;
	
	public string CoverPageID
	{	
		get { return cpID; }
		set { cpID = value; }
	}
	public string CoverPageName
	{
		get { return cpName; }
		set { cpName = value; }
	}
	public string CoverPagePath
	{
		get { return cpPath; }
		set { cpPath = value; }
	}
	public bool IsMergeDoc
	{
		get { return ismerge; }
		set { ismerge = value; }
	}
}
