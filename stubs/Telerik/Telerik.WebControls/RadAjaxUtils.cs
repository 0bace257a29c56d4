// Stand-in for Telerik's RadAjaxUtils / RadAJAXControl, written for this project.
// RadAJAXControl is the shared base of both RadAjaxManager stand-ins (Telerik.WebControls and Telerik.Web.UI):
// the client's ajaxRequest(arg) posts back to it, and ResponseScripts / Alert are emitted as one startup script.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace Telerik.WebControls
{
    public static class RadAjaxUtils
    {
        public abstract class RadAJAXControl : Control, IPostBackEventHandler
        {
            private static readonly Regex Label = new Regex(@"^\s*javascripts?\s*:\s*", RegexOptions.IgnoreCase);
            private readonly List<string> responseScripts = new List<string>();

            public List<string> ResponseScripts
            {
                get { return responseScripts; }
            }

            public void Alert(string text)
            {
                responseScripts.Add("radalert(" + HttpUtility.JavaScriptStringEncode(text, true) + ");");
            }

            protected abstract void RaiseAjaxRequest(string argument);

            void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
            {
                RaiseAjaxRequest(eventArgument);
            }

            protected override void OnPreRender(EventArgs e)
            {
                base.OnPreRender(e);
                // Makes __doPostBack exist on the page.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                Page.ClientScript.RegisterClientScriptBlock(typeof(RadAJAXControl), "ajaxRequest",
                    "function ajaxRequest(a){__doPostBack(" + HttpUtility.JavaScriptStringEncode(UniqueID, true) + ",a);}", true);
                Telerik.Web.UI.RadAlertScript.Register(Page);
                if (responseScripts.Count == 0)
                    return;
                var sb = new StringBuilder();
                foreach (string script in responseScripts)
                    sb.Append(Label.Replace(script ?? string.Empty, string.Empty)).Append(";\n");
                // Run once the whole page is parsed, so functions defined anywhere in the markup exist.
                Page.ClientScript.RegisterStartupScript(typeof(RadAJAXControl), "ResponseScripts" + UniqueID,
                    "(function(){var f=function(){\n" + sb + "};if(document.readyState=='loading')" +
                    "document.addEventListener('DOMContentLoaded',f);else f();})();", true);
            }
        }
    }
}
