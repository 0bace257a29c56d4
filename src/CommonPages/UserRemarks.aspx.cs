/*
 * Copies query-string values into hidden fields for client script: hidMsgID always gets the
 * message id, and hidPageHeader is set to "0" only when isPageHeader converts to 0. The other
 * hidden fields keep what the markup declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;

namespace TELRELOR.Admin.CommonPages
{
    public partial class UserRemarks : System.Web.UI.Page
    {
        #region Properties
        public int MessageId
        {
            get
            {
                return Convert.ToInt32(Request.QueryString["iMessageId"]);
            }
        }
        public int isPageHeader
        {
            get
            {
                return Convert.ToInt32(Request.QueryString["isPageHeader"]);
            }
        }

        public int ShowUserRemarkFilter
        {
            get
            {
                return Convert.ToInt32(Request.QueryString["ShowUserRemarkFilter"]);
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            hidMsgID.Value = MessageId.ToString();
            // Convert.ToInt32 turns a missing parameter into 0, so a request with no isPageHeader
            // also takes this branch.
            if (isPageHeader.ToString() == "0")
            {
                hidPageHeader.Value = "0";
            }


        }


    }
}
