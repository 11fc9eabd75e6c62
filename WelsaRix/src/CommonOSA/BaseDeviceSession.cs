using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

using GetJob;

namespace CommonOSA
{
    /// <summary>
    /// The state kept for one device between requests. It is written to disk with BinaryFormatter,
    /// so every field must be serializable.
    /// </summary>
    [Serializable]
    public class BaseDeviceSession
    {
        public OsaRequestInfo req;
        public string vKey;
        public string cssFile;
        public string jid;
        public Xmldocout xmlDocDsc;
        /// <summary>
        /// Property sys-name to its current value(s).
        /// </summary>
        public Dictionary<string, List<string>> currentData;
        public string SSOloginName;
        public string SSOdomainName;
        public string SSOemailAddress;
        public string SSOemployeeID;

        /// <summary>
        /// Name/value pairs set by BaseHelper.SetEventValue and written into the job elements.
        /// </summary>
        internal Dictionary<string, string> eventValues = new Dictionary<string, string>();
        private Dictionary<string, Dictionary<string, string>> controlValues = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Keeps button ClientID to property value (the CommandArgument set by CreateListButtons).
        /// </summary>
        public void SetControlValue(string key, List<WebControl> list)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            foreach (WebControl c in list)
            {
                map[c.ClientID] = ((IButtonControl)c).CommandArgument;
            }
            controlValues[key] = map;
        }

        public Dictionary<string, string> GetControlValue(string key)
        {
            Dictionary<string, string> map;
            if (controlValues.TryGetValue(key, out map))
            {
                return map;
            }
            return new Dictionary<string, string>();
        }
    }
}
