/*
 * Handles a password-change form. The user name and old password arrive in the query string and
 * are decrypted before use. First load disables caching, issues a fresh SWCAS cookie mirrored into
 * session, and draws a random number. It wires the client-side submit and clear buttons to script
 * functions that receive that number. The client script fills hidden fields, which the submit
 * handler sends with the decrypted query values to ChangePasswordCheck. A flag that flips on every
 * view-state save and is compared with session lets the handler ignore a resubmitted older copy of
 * the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Global;
using System.Web.Services;
using BPAMS.Common;
namespace TELRELOR.Admin.SecurePages
{
    public partial class ConfirmPassword : System.Web.UI.Page
    {
        /// <summary>
        /// The random number as text. It is set only on first load and passed into the client
        /// onclick calls.
        /// </summary>
        string rno;
        /// <summary>
        /// True when the posted view-state flag equals the flag last stored in session. That
        /// happens when an older rendering of the form is posted again.
        /// </summary>
        bool isRefresh = false;
        bool refreshState;
        public string OPWD
        {
            get
            {
                // Throws NullReferenceException when "sO" is absent from the query string.
                return Request.QueryString["sO"].ToString();
            }
        }
        public string PNM
        {
            get
            {
                // Throws NullReferenceException when "iXYZ" is absent from the query string.
                return Request.QueryString["iXYZ"].ToString();
            }
         }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
            {
                if (Session["SWCAS"] == null)
                {
                    AutoDCR.SWC.Global.Config.Initialize();
                }
                Response.Cache.SetNoStore();
                Response.Cache.AppendCacheExtension("must-revalidate, proxy-revalidate");
                // This empties only the incoming cookie collection for the current request.
                Request.Cookies.Clear();
                // The cookie value is the session id placed between two new GUIDs, and the same
                // value is stored in session below.
                Response.Cookies.Add(new HttpCookie("SWCAS",Guid.NewGuid()+Session.SessionID+Guid.NewGuid()));
                Session["SWCAS"] = Response.Cookies["SWCAS"].Value;
                byte[] randomBytes = new byte[4];
                using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                {
                    rng.GetBytes(randomBytes);
                }
                // The mask clears the sign bit, so the value lies in 0..int.MaxValue. For example,
                // bytes that read as -5 (0xFFFFFFFB) become 2147483643.
                ViewState["rnumb"] = BitConverter.ToInt32(randomBytes, 0) & int.MaxValue;
                rno = Convert.ToString(ViewState["rnumb"]); 
                txtOldPSW.Attributes.Add("AUTOCOMPLETE", "off");
                txtNwPSW.Attributes.Add("AUTOCOMPLETE", "off");
                txtCfPSW.Attributes.Add("AUTOCOMPLETE", "off");                
                txtOldPSW.Attributes.Add("onkeypress", "return RestrictChar()");
                txtNwPSW.Attributes.Add("onkeypress", "return RestrictChar()");
                txtCfPSW.Attributes.Add("onkeypress", "return RestrictChar()"); 
                btnSub.Attributes.Add("onClick", "return EncryptedPassword1('" + rno + "');");
                btnClr.Attributes.Add("onClick", "return Clear_Encrypt('" + rno + "');");
                }
                catch (Exception ex)
                {
                    AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "ConfirmPassword", "Page_Load", ex.Message);
                    Response.Write("Please contact to Administrator.");
                }
            }
            
        }
         /// <summary>
         /// For authenticated users, ViewStateUserKey ties view state to the session id, so view
         /// state from another session fails validation. Errors are swallowed.
         /// </summary>
         private void Page_Init(object sender, EventArgs e)
        {
            try
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    this.Page.ViewStateUserKey = Session.SessionID;
                }
            }
            catch
            {
            }
        }

        protected void btnSub_Click(object sender, EventArgs e)
        {
            if (!isRefresh)
            {
                try
                {
                    AutoDCR.SWC.Setup.BLL.SWCLogin objLogin = new AutoDCR.SWC.Setup.BLL.SWCLogin();
                    int iCheckprevPSWCount = 5;
                    string strMsg = "";
                    string strKeyiCheckprevPSWCount = AutoDCR.SWC.Global.Config.GetConfigAPPValue("iCheckprevPSWCount");
                    // The config value is used when it is non-empty; otherwise the limit stays 5.
                    // A non-numeric value throws FormatException, which the catch below logs.
                    if (strKeyiCheckprevPSWCount != "" && Convert.ToInt32(strKeyiCheckprevPSWCount) == Convert.ToInt32(strKeyiCheckprevPSWCount))
                    {
                        iCheckprevPSWCount = Convert.ToInt32(strKeyiCheckprevPSWCount);
                    }
                    strMsg = objLogin.ChangePasswordCheck(fnCommon.DecryptString(PNM), fnCommon.DecryptString(OPWD), hidOldPsw.Value, hidNewPsw.Value, hidCfPsw.Value, iCheckprevPSWCount);
                    // Both branches clear all inputs and refocus the old-password box. A non-empty
                    // result is shown as-is, and an empty result shows "Please Enter Correct
                    // Password".
                    if (strMsg != "")
                    {
                        AutoDCR.SWC.Global.Config.disp_alert(strMsg, this.Page);
                        txtOldPSW.Value = "";
                        txtNwPSW.Value = "";
                        txtCfPSW.Value = "";
                        hidOldPsw.Value = "";
                        hidNewPsw.Value = "";
                        hidCfPsw.Value = "";
                        txtOldPSW.Focus();
                    }
                    else
                    {
                        AutoDCR.SWC.Global.Config.disp_alert("Please Enter Correct Password", this.Page);
                        txtOldPSW.Value = "";
                        txtNwPSW.Value = "";
                        txtCfPSW.Value = "";
                        hidOldPsw.Value = "";
                        hidNewPsw.Value = "";
                        hidCfPsw.Value = "";
                        txtOldPSW.Focus();
                    }
                }
                catch (Exception ex)
                {
                    AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "ChangePass", "btnSub_Click", ex.Message);
                    Response.Write("Please contact to Administrator.");
                }
            }
        }

        /// <summary>
        /// Clears the visible inputs and the hidden fields the client script fills. Errors are
        /// swallowed.
        /// </summary>
        protected void btnClr_Click(object sender, EventArgs e)
        {
            try
            {
                txtOldPSW.Value = "";
                txtNwPSW.Value = "";
                txtCfPSW.Value = "";
                hidOldPsw.Value = "";
                hidNewPsw.Value = "";
                hidCfPsw.Value = "";
                txtOldPSW.Focus();
            }
            catch
            {
            }
        }

        protected void bntlogout_Click(object sender, EventArgs e)
        {
            try
            {
                txtOldPSW.Value = "";
                txtNwPSW.Value = "";
                txtCfPSW.Value = "";
                hidOldPsw.Value = "";
                hidNewPsw.Value = "";
                hidCfPsw.Value = "";
                // Passing false does not end the response, so the rest of the page lifecycle still
                // runs before the redirect is sent.
                Response.Redirect("Logout.aspx", false);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Expects the object array built by SaveViewState, with the flag in slot 1. For example,
        /// on first render session stores false and the page carries true. A normal postback brings
        /// true against session false, so it is not a refresh, and the next save stores true in
        /// session and sends false. Posting the earlier page again brings true against session
        /// true, so isRefresh is set.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {

            Object[] savedStateArray = (Object[])savedState;
            base.LoadViewState(savedStateArray[0]);
            refreshState = Boolean.Parse(savedStateArray[1].ToString());
            if (Session["ISREFRESH2"] != null && Session["ISREFRESH2"] != "")
                isRefresh = (refreshState == ((bool)Session["ISREFRESH2"]));
        }

        protected override object SaveViewState()
        {
            // Session receives the current flag while the page carries its opposite. On first load
            // refreshState is false, because LoadViewState does not run for a non-postback
            // request.
            Session["ISREFRESH2"] = refreshState;

            // Object array holding:
            // 0 - the base view state
            // 1 - Boolean for refresh state
            Object[] arrayState = new Object[3];
            arrayState[0] = base.SaveViewState();
            arrayState[1] = !refreshState;
            return arrayState;
        }
    }
}
