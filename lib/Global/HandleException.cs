using System;
using System.Web;

namespace AutoDCR.SWC.Global
{
    public static class HandleException
    {
        // Logs the error and gives the message to show (sMessage when given, else the error's own), fit for a "..." script string.
        public static string ShowException(Exception ex, string sMessage)
        {
            HttpContext ctx = HttpContext.Current;
            clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", ctx == null ? "" : ctx.Request.Path,
                ex.TargetSite == null ? "" : ex.TargetSite.Name, ex.ToString());
            return HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(sMessage) ? ex.Message : sMessage);
        }
    }
}
