/*
 * On first load, copies the proposal id and link service id from the query string into hidden
 * fields so they survive postbacks. Ajax argument "SaveAll" shows an alert naming the stored
 * proposal id, and "Attach" shows a failure alert. Other arguments do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.WebControls;
namespace TELRELOR.Admin.Master
{
    public partial class Documents : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing query parameter yields null here.
                hidProposalID.Value = Request.QueryString["iProposalID"];
                hidLinkServiceId.Value = Request.QueryString["iLinkServiceId"];
            }
        }

        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            if (e.Argument == "SaveAll")
            {
                RadAjaxManager1.Alert("Saved with ProposalID " + hidProposalID.Value);
            }
            else if (e.Argument == "Attach")
            {
                RadAjaxManager1.Alert("Not saved successfully");
            }
        }
    }
}
