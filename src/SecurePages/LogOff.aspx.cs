/*
 * On first load, copies the ULB and SName query values into hidden fields for the rendered page.
 * An empty string is used for any value that is absent or empty.
 */
using System;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AutoDCR.SWC.Global;
namespace TELRELOR.Admin.SecurePages
{
    public partial class LogOff : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string strULB = String.IsNullOrEmpty(Request.QueryString["ULB"]) ? "" : Request.QueryString["ULB"];
                string strSName = String.IsNullOrEmpty(Request.QueryString["SName"]) ? "" : Request.QueryString["SName"];
                hidULB.Value = strULB;
                hidSName.Value = strSName;
            }
        }
    }
}
