using System;
using System.Text.RegularExpressions;

/// <summary>
/// Removes non-breaking space entities from a string
/// </summary>
public static class RemoveNBSP
{
    public static string Remove(string s)
    {
        // The match ignores case, so &NBSP; is removed too. A null s throws ArgumentNullException.
        return Regex.Replace(s, "(&nbsp;)", string.Empty, RegexOptions.IgnoreCase);
    }
}
