/*
 * Wraps the job-settable property data of a device session. It reads allowed values and defaults
 * from the parsed description document (xmlDocDsc), and reads and writes the values currently
 * chosen in a name-to-values dictionary (currentData). The constructor copies both references from
 * the session, so writes made here change the session's own dictionary. Lookups return null when
 * the data, the key or the expected count is missing, and the setters do nothing in the same
 * cases. GetResourcePropVal turns a value into display text through the global resources and falls
 * back to the raw value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

using GetJob;

namespace CommonOSA
{
    /// <summary>
    /// Derives from Page, which supplies the GetGlobalResourceObject call used by
    /// GetResourcePropVal.
    /// </summary>
    public class JobSettableProp : System.Web.UI.Page
    {
        /// <summary>
        /// Description of the job's properties; complex[0].property is the array searched by
        /// sysname.
        /// </summary>
        private Xmldocout xmlDocDsc;
        /// <summary>
        /// Current values per property name; a one-element list is read as a single value, and any
        /// non-empty list as a multi-value.
        /// </summary>
        private Dictionary<string, List<string>> currentData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session"></param>
        public JobSettableProp(BaseDeviceSession session)
        {
            // Without a description document the constructor returns before copying currentData.
            // Both fields then stay null, so GetPropList, GetDefaultPropValue, GetPropValue and
            // GetMultiPropValue all return null and both setters do nothing.
            if (session.xmlDocDsc != null)
            {
                if (null == xmlDocDsc)
                {
                    xmlDocDsc = session.xmlDocDsc;
                }
            }
            else
            {
                return;
            }

            if (session.currentData != null)
            {
                if (null == currentData)
                {
                    this.currentData = session.currentData;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Get AllowedValueList or ValueRange
        /// </summary>
        /// <param name="strSysname"></param>
        /// <returns></returns>
        public Object[] GetPropList(string strSysname)
        {
            if (string.IsNullOrEmpty(strSysname))
            {
                return null;
            }

            // Only complex[0] is searched; the code assumes that entry exists.
            if (null == xmlDocDsc || null == xmlDocDsc.complex[0].property)
            {
                return null;
            }

            // A name that matches no property, or matches two or more, gives null; only a single
            // exact match is used.
            Property[] foundArray = Array.FindAll(xmlDocDsc.complex[0].property, pro => (pro.sysname == strSysname));
            if (1 == foundArray.Length)
            {
                // A list property yields its allowed values, and string and integer properties
                // yield appInfo. Any other type falls through to null.
                switch (foundArray[0].isType)
                {
                    case "list":
                        return foundArray[0].allowedValueList;
                    case "string":
                    case "integer":
                        return foundArray[0].appInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Default Property Value
        /// </summary>
        /// <param name="strSysname"></param>
        /// <returns></returns>
        public string GetDefaultPropValue(string strSysname)
        {
            if (null == xmlDocDsc || null == xmlDocDsc.complex[0].property)
            {
                return null;
            }

            Property[] foundArray = Array.FindAll(xmlDocDsc.complex[0].property, pro => (pro.sysname == strSysname));
            if (1 == foundArray.Length)
            {
                return foundArray[0].value;
            }

            return null;
        }

        /// <summary>
        /// Get Property Value
        /// </summary>
        /// <param name="strSysname"></param>
        /// <returns></returns>
        public string GetPropValue(string strSysname)
        {
            // An absent key or a key mapped to null gives null. A null name would make ContainsKey
            // throw ArgumentNullException.
            if ((null == currentData)
                || (false == currentData.ContainsKey(strSysname))
                || (null == currentData[strSysname]))
            {
                return null;
            }

            // Only a single-valued entry is returned. For example, a stored list of two values
            // gives null here and must be read with GetMultiPropValue.
            if (1 == currentData[strSysname].Count)
            {
                return currentData[strSysname][0];
            }

            return null;
        }

        /// <summary>
        /// Get multi Property Value
        /// </summary>
        /// <param name="strSysname"></param>
        /// <returns></returns>
        public List<string> GetMultiPropValue(string strSysname)
        {
            if ((currentData == null)
                || (false == currentData.ContainsKey(strSysname))
                || (currentData[strSysname] == null))
            {
                return null;
            }

            // Returns the stored list itself, so changes made by the caller alter the session
            // data; an empty list gives null.
            if (0 < currentData[strSysname].Count) // multi
            {
                return currentData[strSysname];
            }

            return null;
        }

        /// <summary>
        /// Set single value
        /// </summary>
        /// <param name="strSysname"></param>
        /// <param name="strValue"></param>
        public void SetPropValue(string strSysname, string strValue)
        {
            if ((currentData == null)
                || (false == currentData.ContainsKey(strSysname))
                || (currentData[strSysname] == null))
            {
                return;
            }

            // A value is replaced only when exactly one is stored, and empty or multi-valued
            // entries stay unchanged. Clear and Add keep the same list object.
            if (1 == currentData[strSysname].Count) //  single
            {
                currentData[strSysname].Clear();
                currentData[strSysname].Add(strValue);
            }
        }

        /// <summary>
        /// Set multi value
        /// </summary>
        /// <param name="strSysname"></param>
        /// <param name="listValue"></param>
        public void SetMultiPropValue(string strSysname, List<string> listValue)
        {
            if ((currentData == null)
                || (false == currentData.ContainsKey(strSysname))
                || (currentData[strSysname] == null))
            {
                return;
            }

            // Replaces the whole list, but only for keys that already hold a non-null list; a null
            // listValue is stored as given.
            currentData[strSysname] = listValue;
        }

        public string GetResourcePropSetttingVal(PropNameValue propkey)
        {
            // A missing or multi-valued current value reaches GetResourcePropVal as null and
            // becomes an empty key suffix.
            return GetResourcePropVal(propkey, GetPropValue(propkey.value));
        }

        public string GetResourcePropVal(PropNameValue propkey, string proVal)
        {
            string resKey = string.Empty;
            string resVal = string.Empty;

            if (proVal == null)
                proVal = string.Empty;

            // The key is the display name, an underscore, and the value with '/' turned into '_'.
            // For example, name X and value a/b give X_a_b.
            resKey = propkey.displyName + "_" + proVal.Replace("/","_");

            try
            {
                // If the lookup returns null, ToString throws NullReferenceException and the catch
                // falls back to the raw value. Other exceptions propagate.
                resVal = this.GetGlobalResourceObject("OSAStrings", resKey).ToString();
            }
            catch (System.NullReferenceException)
            {
               resVal = proVal;
            }

            // An empty resource string also falls back to the raw value, so the result is empty
            // only when proVal is.
            if (string.Empty == resVal)
            {
                return proVal;
            }
            return resVal;
        }
    }
}
