/*
 * Application-wide hooks: loads configuration once at startup, prepares each new session, and
 * gives every request a culture whose short date pattern is MM/dd/yyyy.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Globalization;
using System.Threading;
using AutoDCR.SWC.Global;

namespace TELRELOR.Admin
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            Config.SetApplicationVariables();
  
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Each new session gets a 20-minute timeout.
            Session.Timeout = 20;
            // The URL is lowercased, so the match ignores case. A session that starts on an error,
            // captcha, logout or logoff URL, such as ".../LogOut.aspx", skips the marker and
            // Config.Initialize.
            if (!System.Web.HttpContext.Current.Request.Url.OriginalString.ToLower().Contains("errorpage") &&
                !System.Web.HttpContext.Current.Request.Url.OriginalString.ToLower().Contains("captcha") &&
                !System.Web.HttpContext.Current.Request.Url.OriginalString.ToLower().Contains("logout") &&
                !System.Web.HttpContext.Current.Request.Url.OriginalString.ToLower().Contains("logoff"))
            {
                Session["checksessionid"] = "abc";
                Config.Initialize();
         
               
            }
        }


        public void Application_BeginRequest(Object src, EventArgs e)
        {
            // The current culture may be read-only, so a clone is changed instead, and the change
            // affects only the thread handling this request.
            CultureInfo newCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            newCulture.DateTimeFormat.ShortDatePattern = "MM/dd/yyyy";
            newCulture.DateTimeFormat.DateSeparator = "/";
            Thread.CurrentThread.CurrentCulture = newCulture;
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
