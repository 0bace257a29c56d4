/*
 * Shows an error message passed in the query string and exposes other query values as integer
 * properties; only sErrorMsg is read by the code shown here.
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

using AutoDCR.SWC.Setup.BLL;
namespace TELRELOR.Admin.Person
{
    public partial class PersonList : System.Web.UI.Page
    {
        #region " Constructor "
        /// <summary>
        /// Empty constructor that only chains to the Page base constructor.
        /// </summary>
        public PersonList()
            : base()
        {
        }
        #endregion
        #region " Properties "
        public string sErrorMsg
        {
            get
            {
                // Missing or empty gives an empty string, never null, so Page_Load can call Trim
                // without a null check.
                if (Request.QueryString["sErrorMsg"] == null | string.IsNullOrEmpty(Request.QueryString["sErrorMsg"]))
                {
                    return "";
                }
                else
                {
                    return Request.QueryString["sErrorMsg"];
                }
            }
        }
        public int iListTyp
        {
            get
            {
                // Missing or empty gives 0; other text must be numeric, since Convert.ToInt32
                // throws otherwise. iVal, ipageId (from Pid) and iRoleId (from rId) follow the
                // same rule.
                if (Request.QueryString["iListTyp"] == null | string.IsNullOrEmpty(Request.QueryString["iListTyp"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iListTyp"]);
                }
            }
        }
        public int iVal
        {
            get
            {
                if (Request.QueryString["iVal"] == null | string.IsNullOrEmpty(Request.QueryString["iVal"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iVal"]);
                }
            }
        }
        public int ipageId
        {
            get
            {
                if (Request.QueryString["Pid"] == null | string.IsNullOrEmpty(Request.QueryString["Pid"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["Pid"]);
                }
            }
        }

        public int iRoleId
        {
            get
            {
                if (Request.QueryString["rId"] == null | string.IsNullOrEmpty(Request.QueryString["rId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["rId"]);
                }
            }
        }


        #endregion
        #region " Page Events "
        protected void Page_Load(object sender, EventArgs e)
        {
            // A message of only spaces counts as absent; shown text is HTML-encoded before going
            // into the label, so markup in the query string is displayed as text.
            if (sErrorMsg.Trim() != "")
            {
                lblMessage.Text = HttpUtility.HtmlEncode(sErrorMsg);
            }
        }
        #endregion
    }
}
