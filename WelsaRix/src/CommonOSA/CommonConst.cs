using System;

namespace CommonOSA
{
    /// <summary>
    /// Base of the scan and print name constant classes.
    /// </summary>
    public class CommonConst
    {
    }
}
