using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

using SetJob;

namespace CommonOSA
{
    /// <summary>
    /// Settings, the per-device session store and the conversion of job settings between the
    /// device's JSON and the SetJobElements XML.
    /// </summary>
    public class BaseHelper
    {
        /// <summary>
        /// Sessions by device id. Load and Save copy an entry from and to App_Data.
        /// </summary>
        private static Dictionary<string, BaseDeviceSession> sessions = new Dictionary<string, BaseDeviceSession>();

        public static string GetAppSettingString(string name)
        {
            return WebConfigurationManager.AppSettings[name] ?? string.Empty;
        }

        private static string GetSessionFile(string key)
        {
            // The key is encoded so a device id cannot name a path outside App_Data.
            return Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", HttpUtility.UrlEncode(key) + ".session");
        }

        public static void Load(HttpRequest request)
        {
            Load(OsaRequestInfo.GetDeviceId(request));
        }

        /// <summary>
        /// Reads the stored session of the device. Without a file the store is left as it is.
        /// </summary>
        public static void Load(string key)
        {
            if (key == null || !File.Exists(GetSessionFile(key)))
            {
                return;
            }
            lock (sessions)
            {
                using (FileStream fs = File.OpenRead(GetSessionFile(key)))
                {
                    sessions[key] = (BaseDeviceSession)new BinaryFormatter().Deserialize(fs);
                }
            }
        }

        public static void Save(HttpRequest request)
        {
            Save(OsaRequestInfo.GetDeviceId(request));
        }

        public static void Save(string key)
        {
            BaseDeviceSession s = GetSession(key);
            if (s == null)
            {
                return;
            }
            lock (sessions)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(GetSessionFile(key)));
                using (FileStream fs = File.Create(GetSessionFile(key)))
                {
                    new BinaryFormatter().Serialize(fs, s);
                }
            }
        }

        public static BaseDeviceSession GetSession(string key)
        {
            BaseDeviceSession s = null;
            lock (sessions)
            {
                if (key != null)
                {
                    sessions.TryGetValue(key, out s);
                }
            }
            return s;
        }

        public static void SetSession(string key, BaseDeviceSession session)
        {
            lock (sessions)
            {
                sessions[key] = session;
            }
        }

        public static bool Create(OsaRequestInfo req, string physicalAppPath, ref string errPage, BaseDeviceSession s)
        {
            s.req = req;
            s.vKey = GetAppSettingString("vkey");
            return true;
        }

        /// <summary>
        /// Creates the folder if needed and tells whether a file can be written into it. A relative
        /// folder is taken under the application's folder.
        /// </summary>
        public static bool CheckForPermission(string folder)
        {
            if (!Path.IsPathRooted(folder))
            {
                folder = Path.Combine(HttpRuntime.AppDomainAppPath, folder);
            }
            try
            {
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, Guid.NewGuid().ToString() + ".tmp");
                File.WriteAllText(file, string.Empty);
                File.Delete(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the device's GetJobSettableElements answer: the settable elements and every
        /// property's value as its current value.
        /// </summary>
        public static void JsonDeSerialize(string json, BaseDeviceSession session)
        {
            GetJob.result result = new JavaScriptSerializer().Deserialize<GetJob.result>(json);
            session.xmlDocDsc = result.JobSettableElementsResponse.xmldocout;
            session.currentData = new Dictionary<string, List<string>>();
            foreach (GetJob.Property p in session.xmlDocDsc.complex[0].property)
            {
                session.currentData[p.sysname] = new List<string> { p.value };
            }
        }

        public static void JsonDeSerializeSSO(string json, BaseDeviceSession session)
        {
            Dictionary<string, string> user = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(json);
            user.TryGetValue("loginName", out session.SSOloginName);
            user.TryGetValue("domainName", out session.SSOdomainName);
            user.TryGetValue("emailAddress", out session.SSOemailAddress);
            user.TryGetValue("employeeID", out session.SSOemployeeID);
        }

        /// <summary>
        /// Builds the job elements: one property per current value, then the event values, all in
        /// the device's complex.
        /// </summary>
        public static SetJobElements ConvertToSetJobElements(BaseDeviceSession session)
        {
            List<Property> props = new List<Property>();
            foreach (KeyValuePair<string, List<string>> data in session.currentData)
            {
                foreach (string v in data.Value)
                {
                    props.Add(new Property { sysname = data.Key, Value = v });
                }
            }
            foreach (KeyValuePair<string, string> ev in session.eventValues)
            {
                props.Add(new Property { sysname = ev.Key, Value = ev.Value });
            }

            SetJobElements elements = new SetJobElements();
            DeviceSession ds = session as DeviceSession;
            elements.JobId = new SetJobElementsJobId[] { new SetJobElementsJobId {
                jobtype = (ds != null && ds.isPrint) ? "print" : "scan",
                UISessionId = session.req.GetUiSessionId() } };
            elements.complex = new complex[] { new complex {
                sysname = session.xmlDocDsc.complex[0].sysname,
                property = props.ToArray() } };
            return elements;
        }

        public static void SetEventValue(BaseDeviceSession session, string name, string value)
        {
            session.eventValues[name] = value;
        }

        /// <summary>
        /// Sets the first property of that sys-name in the first complex, or appends one.
        /// </summary>
        public static void SetPropertyValue(SetJobElements elements, string name, string value)
        {
            complex c = elements.complex[0];
            Property p = Array.Find(c.property, pro => pro.sysname == name);
            if (p == null)
            {
                p = new Property { sysname = name };
                Array.Resize(ref c.property, c.property.Length + 1);
                c.property[c.property.Length - 1] = p;
            }
            p.Value = value;
        }

        /// <summary>
        /// XML text of the object, declared and encoded as UTF-8.
        /// </summary>
        public static string Serialize(object o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(o.GetType()).Serialize(new StreamWriter(ms, new UTF8Encoding(false)), o);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
