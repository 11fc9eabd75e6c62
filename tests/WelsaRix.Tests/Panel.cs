using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

// The tests share the stand-ins and one device session.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelsaRix.Tests
{
    /// <summary>
    /// Drives the application as the MFP panel does: every request goes through the MFP stand-in, which adds the
    /// device headers; cookies are kept, and forms are posted back with their hidden fields.
    /// </summary>
    public class Panel
    {
        public const string PanelUrl = "http://127.0.0.1:8081/";
        public const string AppUrl = "http://127.0.0.1:8080/";
        private static readonly Regex Attr = new Regex(@"([\w:$.\-]+)\s*=\s*(?:""([^""]*)""|'([^']*)')");

        public readonly CookieContainer Cookies = new CookieContainer();
        /// <summary>The last page's HTML and address (after redirects).</summary>
        public string Html;
        public Uri Url = new Uri(PanelUrl);

        public string Get(string path)
        {
            return Send(new Uri(Url, path), null);
        }

        public string Post(string path, IDictionary<string, string> fields)
        {
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<string, string> f in fields)
            {
                body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value ?? ""));
            }
            return Send(new Uri(Url, path), body.ToString());
        }

        private string Send(Uri uri, string body)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(uri);
            req.CookieContainer = Cookies;
            req.Timeout = 120000;
            if (body != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream s = req.GetRequestStream()) { s.Write(data, 0, data.Length); }
            }
            HttpWebResponse res;
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { res = (HttpWebResponse)ex.Response; }
            using (res)
            using (StreamReader r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
            {
                Url = res.ResponseUri;
                return Html = r.ReadToEnd();
            }
        }

        /// <summary>Attributes of the first tag of the given kind whose attributes match the pattern.</summary>
        public Dictionary<string, string> Tag(string tag, string pattern)
        {
            foreach (Match m in Regex.Matches(Html, "<" + tag + @"\b[^>]*>", RegexOptions.IgnoreCase))
            {
                if (Regex.IsMatch(m.Value, pattern)) { return Attributes(m.Value); }
            }
            return null;
        }

        private static Dictionary<string, string> Attributes(string tag)
        {
            Dictionary<string, string> a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attr.Matches(tag))
            {
                a[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
            }
            return a;
        }

        /// <summary>The values the browser would post from the last page: inputs, checked boxes, selected options, text areas.</summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                Dictionary<string, string> a = Attributes(m.Value);
                string type = a.ContainsKey("type") ? a["type"].ToLowerInvariant() : "text";
                if (!a.ContainsKey("name") || type == "submit" || type == "image" || type == "button"
                    || ((type == "checkbox" || type == "radio") && !a.ContainsKey("checked"))) { continue; }
                f[a["name"]] = a.ContainsKey("value") ? a["value"] : (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                Match o = Regex.Match(m.Groups[2].Value, @"<option\b[^>]*selected[^>]*>", RegexOptions.IgnoreCase);
                if (!o.Success) { o = Regex.Match(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase); }
                if (a.ContainsKey("name") && o.Success) { f[a["name"]] = Attributes(o.Value)["value"]; }
            }
            foreach (Match m in Regex.Matches(Html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Dictionary<string, string> a = Attributes(m.Groups[1].Value);
                if (a.ContainsKey("name")) { f[a["name"]] = HttpUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, @"^\r?\n", "")); }
            }
            return f;
        }

        /// <summary>
        /// Posts the last page's form back with the given changes (a null value removes a field), clicking the named
        /// button when one is given (an image button is clicked at 1,1).
        /// </summary>
        public string Submit(string button = null, IDictionary<string, string> changes = null)
        {
            Dictionary<string, string> f = Fields();
            if (button != null)
            {
                Dictionary<string, string> b = Tag("input", "name=\"" + Regex.Escape(button) + "\"");
                if (b != null && b.ContainsKey("type") && b["type"].ToLowerInvariant() == "image")
                {
                    f[button + ".x"] = "1";
                    f[button + ".y"] = "1";
                }
                else
                {
                    f[button] = b != null && b.ContainsKey("value") ? b["value"] : "";
                }
            }
            foreach (KeyValuePair<string, string> c in changes ?? new Dictionary<string, string>())
            {
                if (c.Value == null) { f.Remove(c.Key); } else { f[c.Key] = c.Value; }
            }
            Dictionary<string, string> form = Tag("form", ".");
            return Post(form != null && form.ContainsKey("action") && form["action"] != "" ? form["action"] : Url.AbsoluteUri, f);
        }

        /// <summary>Calls every device address of the last page as its script does; gives each callback's JSON by callback name.</summary>
        public Dictionary<string, string> CallDevice()
        {
            Dictionary<string, string> results = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, @"https?://[^'""\s<>]*callback=(\w+)[^'""\s<>]*"))
            {
                results[m.Groups[1].Value] = Jsonp(HttpUtility.HtmlDecode(m.Value));
            }
            return results;
        }

        /// <summary>The JSON text of a JSONP answer.</summary>
        public static string Jsonp(string url)
        {
            using (WebClient c = new WebClient { Encoding = Encoding.UTF8 })
            {
                string s = c.DownloadString(url);
                return s.Substring(s.IndexOf('(') + 1, s.LastIndexOf(')') - s.IndexOf('(') - 1);
            }
        }

        /// <summary>Form fields from name, value pairs.</summary>
        public static Dictionary<string, string> F(params string[] kv)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) { d[kv[i]] = kv[i + 1]; }
            return d;
        }

        /// <summary>Polls a device job's status address while the job is queued or running; gives its last answer.</summary>
        public static string WaitForJob(string statusUrl)
        {
            string status = Jsonp(statusUrl);
            for (int i = 0; i < 60 && Regex.IsMatch(status, "QUEUED|STARTED"); i++)
            {
                System.Threading.Thread.Sleep(500);
                status = Jsonp(statusUrl);
            }
            return status;
        }

        /// <summary>Starts the device session and logs in with user name and password; the last page is then fxMainMenu.</summary>
        public Panel Login(string user = "alice", string password = "alice123")
        {
            Start();
            Submit("btnSubmit", F("txtUN", user, "txtPwd", password));
            return this;
        }

        /// <summary>Starts the device session as Default.aspx's script does; the last page is then the login page.</summary>
        public string Start()
        {
            Get("/Default.aspx");
            Dictionary<string, string> device = CallDevice();
            Dictionary<string, string> changes = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> d in device)
            {
                if (d.Key.Contains("JobSettableElements")) { changes["JobSettableElements"] = d.Value; }
                if (d.Key.Contains("LoginUser") && d.Value.Contains("loginName")) { changes["SSO"] = d.Value; }
            }
            return Submit(null, changes);
        }
    }
}
