/*
 * Captures the details of an ASP.NET request in a serializable object so that URLs can be built
 * later without the request: the user agent, URL parts, application path and several custom
 * headers, plus two app settings. GetAbsoluteUrl and GetAppBaseUrl build on the captured scheme,
 * host, port and path, and embed the session id given to the constructor. GetAppWebUrl combines
 * the configured host and path with the port taken from a header. The resolution comes from a
 * header, or else is derived from a key in the user agent.
 */
using System;
using System.Web;

namespace CommonOSA
{
    [Serializable]
    public class OsaRequestInfo : object
    {
        private string userAgent;
        private string scheme;
        private string localHost;
        private string localPort;
        private string appPath;
        private string bcResolution;
        private string appWebHost;
        private string appWebPort;
        private string appwebAppPath;
        private string uiSessionId;
        private string alternative;
        private string deviceId;
        private string aspSessionID;

        public OsaRequestInfo(HttpRequest request, string aspsession)
        {
            this.userAgent  = request.UserAgent;
            this.scheme     = request.Url.Scheme;
            this.localHost  = request.Url.Host;
            this.localPort  = request.Url.Port.ToString();
            this.appPath    = request.ApplicationPath;
            this.bcResolution = request.Headers["X-BC-Resolution"];
            if (null != request.Headers["X-WA-Port"])
            {
                // The header may hold several entries separated by ';', and only the first is
                // kept, so "8080;8081" gives "8080".
                appWebPort = request.Headers["X-WA-Port"].Split(';')[0];
            }
            else
            {
                appWebPort = "0";
            }
            uiSessionId = request.Headers["X-UISessionId"];
            alternative = request.Headers["X-BC-Alternative"];
            // The host and path come from configuration, not from the request.
            appWebHost = System.Web.Configuration.WebConfigurationManager.AppSettings["appwebhost"];
            appwebAppPath = System.Web.Configuration.WebConfigurationManager.AppSettings["appwebAppPath"];
            deviceId = request.Headers["X-DeviceId"];
            aspSessionID = aspsession;
        }

        public string GetAbsoluteUrl(string relUrl)
        {
            return GetAppBaseUrl() + relUrl;
        }
        /// <summary>
        /// Changes the host that both GetAppHostAddress and GetAppBaseUrl (and so GetAbsoluteUrl)
        /// return from then on.
        /// </summary>
        public void SetLocalHost(string host)
        {
            localHost = host;
        }
        public string GetAppHostAddress()
        {
            return localHost;
        }
        public string GetAppBaseUrl()
        {
            return scheme + "://" + localHost + ":" + localPort + appPath + "/(S(" + aspSessionID + "))";
        }
        public string GetAppWebPort()
        {
            return appWebPort;
        }
        public string GetAppWebBaseUrl()
        {
            return "http://" + appWebHost + ":" + appWebPort + "/";
        }
        public string GetAppWebUrl()
        {
            return GetAppWebBaseUrl() + appwebAppPath;
        }
        public string GetUserAgent()
        {
            return userAgent;
        }
        private string GetUserAgentValue(string key)
        {
            // Splits the user agent into at most 256 ';'-separated pieces and returns the first
            // piece whose trimmed key matches.
            string[] pairs = userAgent.Split(";".ToCharArray(), 256);
            foreach (string pair in pairs)
            {
                string[] keyValue = pair.Split("=".ToCharArray(), 2);
                if (2 == keyValue.Length && keyValue[0].Trim() == key)
                {
                    string value = keyValue[1].Trim();
                    // Drops the first and last characters of the trimmed value, so
                    // product-family="37" returns 37.
                    return value.Substring(1, value.Length - 2);
                }
            }
            return null;
        }
        public string GetProductFamily()
        {
            return GetUserAgentValue("product-family");
        }
        public string GetBC_Resolution()
        {
            // With no header, families "37", "45" and "57" give "VGA", and any other family or a
            // missing one gives "Half-VGA". With a header, "WVGA" becomes "Css/WVGA".
            if (string.IsNullOrEmpty(bcResolution))
            {
                string productFamily = GetProductFamily();
                if ("37" == productFamily)
                {
                    return "VGA";
                }
                else if ("45" == productFamily)
                {
                    return "VGA";
                }
                else if ("57" == productFamily)
                {
                    return "VGA";
                }
                else
                {
                    return "Half-VGA";
                }
            }
            else
            {
                return "Css/" + bcResolution;
            }
        }
        public string GetAlternative()
        {
            return alternative;
        }
        /// <summary>
        /// Reads the header straight from a live request, without an instance.
        /// </summary>
        static public string GetDeviceId(HttpRequest request)
        {
            return request.Headers["X-DeviceId"];
        }
        public string GetDeviceId()
        {
            return deviceId;
        }
        public string GetUiSessionId()
        {
            return uiSessionId;
        }
    }
}
