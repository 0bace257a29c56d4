/*
 * Ends the user's session and redirects to LogOff.aspx, passing the domain name and ULB key taken
 * from the session as query values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;

namespace TELRELOR.Admin.SecurePages
{
    public partial class Logout : System.Web.UI.Page
    {
        public string sOrgName
        {
            get
            {
                return Request.QueryString["sOrgName"];
            }
        }
        public int OrgID
        {

            get
            {
                // Gives -1 when no value has been stored for this page.
                if (this.ViewState["OrgID" + this.Page.ClientID] == null)
                {
                    return -1;
                }
                else
                {
                    return Convert.ToInt32(this.ViewState["OrgID" + this.Page.ClientID]);
                }
            }
            set
            {
                this.ViewState["OrgID" + this.Page.ClientID] = value;
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string ULBUrl = "", sName = "";

			// Both session values are read before the session is ended because the redirect passes
			// them on; each stays empty if its setting is null.
			if (AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.DomainName) != null)
				ULBUrl = AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.DomainName);
            if (AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.ULBKey) != null)
                sName = AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.ULBKey);

            Request.Cookies.Clear();
			AutoDCR.SWC.Global.Config.KillSession(Session.SessionID);
			Session.Abandon();
            // Redirect with endResponse false only sets up the redirect; Response.End then stops
            // processing of the page.
            Response.Redirect("LogOff.aspx?ULB=" + ULBUrl+"&SName="+sName, false);
            Response.End();
        }

    }
}
