/*
 * Copies the postID query value into hidtargetPostID on the first request for client-side use.
 * hidSelectedYear and hidSelectedDept are not set here, and exceptions during the copy are
 * swallowed.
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

namespace TELRELOR.Admin.DashBoard
{
    public partial class DashBoardContent : System.Web.UI.Page
    {
        public string postID
        {
            get
            {
                return Convert.ToString(Request.QueryString["postID"]);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    hidtargetPostID.Value = postID;

                }
                catch (Exception ex)
                {
                }
            }
        }
    }
}
