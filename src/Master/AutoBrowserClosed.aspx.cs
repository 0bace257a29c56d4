/*
 * Records a logout in the audit trail when the page is requested. It clears the session priority,
 * stamps the logout time into session, and sends a login record built from session values to
 * UpdateAudit_Trail.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Setup.BLL;

namespace TELRELOR.Admin.Master
{
    public partial class AutoBrowserClosed : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                Session["priority"] = null;
                //User History
                this.Response.AppendHeader("Cache-Control", "no-store");
                // Together with no-store, this keeps browsers and proxies from serving a cached
                // copy.
                this.Response.Cache.AppendCacheExtension("must-revalidate, proxy-revalidate");
                Session["logout"] = System.DateTime.Now.ToShortTimeString();
                SWCLogin swlsave = new SWCLogin();
                AutoDCR.SWC.Setup.EL.SWCLogin swlG = new AutoDCR.SWC.Setup.EL.SWCLogin();
                swlG.slno = "0";
                // A missing session entry throws here, and the empty catch drops the error, so no
                // audit row is updated.
                swlG.User_id = Session["userid"].ToString();
                swlG.IP = Session["IP"].ToString();
                swlG.domain_name = "";
                swlG.Computer_Name = "";
                swlG.acess_date = Session["acess_date"].ToString();
                swlG.login_time = Session["login_time"].ToString();
                swlG.logout_time = Session["logout"].ToString();
                swlG.Action_type = Session["action"].ToString();
                swlG.Module_name = "SWC";

                swlsave.UpdateAudit_Trail(swlG);
            }
            catch { };
        }
    }
}
