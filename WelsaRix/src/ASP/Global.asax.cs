/*
 * Before each request handler runs, this chooses the response character encoding. Only for user
 * agents containing "OpenSystems" is the first entry of the Accept-Charset header used; otherwise,
 * or if that entry is empty, the charset is utf-8. ResolveEncoding turns the name into an Encoding
 * and falls back to UTF-8 for unknown names or UTF-7.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Text;

namespace ASP
{
    public class global_asax : HttpApplication
    {
        void Application_Start(object sender, EventArgs e) 
        {
            // Code that runs on application startup

        }
        void Application_End(object sender, EventArgs e) 
        {
            //  Code that runs on application shutdown

        }
        void Session_Start(object sender, EventArgs e) 
        {
            // Code that runs when a new session is started

        }
        void Session_End(object sender, EventArgs e) 
        {
            //  Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }

		#region Member variables 

		
		#endregion
		
		#region Constructor and Destructor
		
		#endregion
		
		#region Properties
		
		#endregion
		
		#region Private methods 
		
		#endregion
		
		#region Public methods 
		
		#endregion
		
		#region Override methods
		#endregion
		
		#region Event methods 
        protected void Application_PreRequestHandlerExecute(Object sender, EventArgs e)
	    {
            string strCharset = string.Empty;
            
            // Every other user agent always gets UTF-8, whatever it sends in Accept-Charset.
            if (Request.UserAgent != null && Request.UserAgent.IndexOf("OpenSystems") >= 0) 
            {
                strCharset = GetAcceptCharset(); 
            }
            if (string.IsNullOrEmpty(strCharset))
            {
                strCharset = "utf-8";    
            }
            
            Response.ContentEncoding = ResolveEncoding(strCharset);
            // The header takes the resolved encoding's WebName rather than the requested string,
            // so it always names the encoding the body is written in.
            Response.Charset = Response.ContentEncoding.WebName;
	    }
		#endregion Event methods 
		
		#region IDisposable Member
		#endregion IDisposable Member

        #region Private Methods

        private static Encoding ResolveEncoding(string strCharset)
        {
            Encoding encoding = null;
            try
            {
                // Trim strips the space left after a comma, as in "iso-8859-1, utf-8". GetEncoding
                // throws ArgumentException for names it does not know.
                encoding = Encoding.GetEncoding(strCharset.Trim());
            }
            catch (ArgumentException)
            {
                encoding = null;
            }

            if (encoding == null || encoding.CodePage == Encoding.UTF7.CodePage)
            {
                encoding = Encoding.GetEncoding("utf-8");
            }
            return encoding;
        }

        private string GetAcceptCharset()
        {
             string strDefault = "utf-8";

            // The loop walks keys by index so that Get(i) reads that header's value. The ==
            // comparison is case-sensitive.
            for (int i = 0; i < Request.Headers.AllKeys.GetLength(0); i++)
            {
                if ("Accept-Charset" == Request.Headers.AllKeys[i])
                {
                    char[] cSep = { ',', ';' };
                    // Split always returns at least one element. "iso-8859-1;q=0.7,utf-8" gives
                    // "iso-8859-1", and an empty value gives "", which the caller replaces with
                    // utf-8.
                    string[] s = Request.Headers.Get(i).Split(cSep);

                    if (s.Length > 0)
                    {
                        strDefault = s[0];
                    }
                    
                    break;
                }
            }
            return strDefault;
        }
        #endregion
    }
}
