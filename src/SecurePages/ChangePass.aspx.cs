/*
 * Runs the change-password form and guards it with a per-request token and refresh detection. On
 * the first request, the "SWCAS" cookie must equal the session's copy. When it does, both are
 * replaced with a new value, and a random number is put in ViewState and wired into the client
 * handlers of the submit and clear buttons. A mismatch or any exception sends the user to
 * Logout.aspx. btnSub_Click passes the hidden-field values to ChangePasswordCheck and shows its
 * message, while SaveViewState and LoadViewState flip a flag each round trip and compare it with a
 * session copy so that a re-posted form skips the submit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.BLL;
using System.Security.Cryptography;
using System.Text;
using System.Security.Principal;
using System.Runtime.InteropServices;

    namespace TELRELOR.Admin.SecurePages
{
    public partial class ChangePass : System.Web.UI.Page
    {
        /// <summary>
        /// Random number embedded in the client button handlers, set only on the first request.
        /// </summary>
        private string rno;
        /// <summary>
        /// True when the current postback carries the same flag as the last one saved, meaning the
        /// browser re-posted an old form.
        /// </summary>
        private bool isRefresh;
        /// <summary>
        /// Flag read from ViewState and flipped on each save (see LoadViewState and SaveViewState).
        /// </summary>
        private bool refreshState;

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
                    //modify for cookie

                    if (Request.Cookies["SWCAS"].Value.ToString() != null && Session["SWCAS"] != null)
                    {
                        string sSWCAS = "";
                        sSWCAS = Request.Cookies["SWCAS"].Value;

                        if (Session["SWCAS"].ToString() == sSWCAS)
                        {


                            // Only the request's cookie collection is cleared. The new cookie
                            // below is built from two GUIDs around the session id, and its value
                            // is copied into the session, so the next check must see this value.
                            Request.Cookies.Clear();


                            //Create New Cookie
                            Response.Cookies.Add(new HttpCookie("SWCAS", Guid.NewGuid().ToString() + Session.SessionID + Guid.NewGuid().ToString()));

                            //Store the new Cookie value in the session
                            Session["SWCAS"] = Response.Cookies["SWCAS"].Value;




                            // End  modify for cookie
                            
                            //--------------Function for Start--------------
                            //----------------------------------------------
                            #region Functions Start
                            //GetSessionforenrypt
                            byte[] randomBytes = new byte[4];
                            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
                            {
                                random.GetBytes(randomBytes);
                            }
                            // Masking with int.MaxValue clears the sign bit so the value is never
                            // negative: bytes read as -5 become 2147483643.
                            this.ViewState["rnumb"]= BitConverter.ToInt32(randomBytes, 0) & int.MaxValue;
                            rno = Convert.ToString(this.ViewState["rnumb"]);

                            //Attributes.......
                            txtOldPSW.Attributes.Add("AUTOCOMPLETE", "off");
                            txtNwPSW.Attributes.Add("AUTOCOMPLETE", "off");
                            txtCfPSW.Attributes.Add("AUTOCOMPLETE", "off");
                            //--
                            txtOldPSW.Attributes.Add("onkeypress", "return RestrictChar()");
                            txtNwPSW.Attributes.Add("onkeypress", "return RestrictChar()");
                            txtCfPSW.Attributes.Add("onkeypress", "return RestrictChar()");

                            //Button Case------------------------------
                            btnSub.Attributes.Add("onClick", "return EncryptedPassword1('" + rno + "');");
                            btnClr.Attributes.Add("onClick", "return Clear_Encrypt('" + rno + "');");
                            //-----------------------------------------
                            if (!IsPostBack)
                            {
                                if (Session["loggedStatus"].ToString() == "OldSuccessfull")
                                {

                                    // The logout button appears only for users with loggedStatus
                                    // "OldSuccessfull", the status Home uses to send users here.
                                    bntlogout.Visible = true;
                                }
                            }

                            //---------------------End -----------------
                            #endregion
                           
                        }
                        else
                        {
                            // On a token mismatch, the session is discarded before redirecting.
                            Session.Abandon();
                            Session.Clear();
                            Response.Redirect("Logout.aspx", false);
                            Response.End();
                        }
                    }
                    else
                    {
                        Session.Abandon();
                        Session.Clear();
                        Response.Redirect("Logout.aspx", false);
                        Response.End();
                    }
                }
                catch
                {
                    // Any exception, including a missing cookie, also leads to Logout.aspx, but
                    // without abandoning the session.
                    Response.Redirect("Logout.aspx", false);
                    Response.End();
                  
                }

            }
        }
        private void Page_Init(object sender, EventArgs e)
        {
            try
            {
               
                if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    // Tying ViewState to the session id makes ViewState posted under another
                    // session fail validation. It has to be set during Init, before ViewState is
                    // loaded.
                    this.Page.ViewStateUserKey = Session.SessionID;
                }
            }
            catch
            {
            }
        }
        protected void btnSub_Click(object sender, EventArgs e)
        {
            // A refresh re-post does nothing, so an old password change is not resent.
            if (!isRefresh)
            {
                try
                {
                    AutoDCR.SWC.Setup.BLL.SWCLogin _objMembers = new AutoDCR.SWC.Setup.BLL.SWCLogin();
                    
                    string Msg = "";

                    // Defaults to 5. A non-empty iCheckprevPSWCount app setting replaces it, and a
                    // non-numeric one throws and is logged by the catch below.
                    int iCheckprevPSWCount = 5;
                    string spwcCount = Config.GetConfigAPPValue("iCheckprevPSWCount");
                    if ((spwcCount != "") && (Convert.ToInt32(spwcCount) == Convert.ToInt32(spwcCount)))
                    {
                        iCheckprevPSWCount = Convert.ToInt32(spwcCount);
                    }
                    // The hidden fields, not the visible text boxes, are what is checked.
                    Msg = _objMembers.ChangePasswordCheck(hidOldPsw.Value, hidNewPsw.Value, hidCfPsw.Value, iCheckprevPSWCount);
                    // A non-empty result is shown as is, and an empty one produces the "Please
                    // Enter Correct Password" alert. Both paths clear every field and refocus the
                    // old-password box.
                    if (Msg != "")
                    {
                        Config.disp_alert(Msg, this.Page);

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
                        Config.disp_alert("Please Enter Correct Password", this.Page);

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

                    // The exception text goes only to the error log, and the user sees a generic
                    // message.
                    clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "ChangePass", "btnSub_Click", ex.Message);
                    Response.Write("Please contact to Administrator.");
                }
            }
        }
        // For Clearing All field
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
                // Passing false lets the request finish without the thread abort that Redirect
                // otherwise raises.
                Response.Redirect("Logout.aspx", false);
                
            }
            catch
            {
            }
        }

        //--View State is Maintaining-----
        protected override void LoadViewState(object savedState)
        {
            // savedState is the array built by SaveViewState: slot 0 is the base state and slot 1
            // is the flag.
            object[] myState = (object[])savedState;

            base.LoadViewState(myState[0]);
            refreshState = Boolean.Parse(myState[1].ToString());
            // Example: the first GET saves session false and ViewState true. A normal postback
            // loads true, compares it with false and is not a refresh, then saves session true and
            // ViewState false. Re-posting that first postback's form loads true again, which
            // matches the session's true and sets isRefresh.
            if (Session["ISREFRESH2"] != null && Session["ISREFRESH2"] != (object)"")
                isRefresh = (refreshState == ((bool)Session["ISREFRESH2"]));
        }

        protected override object SaveViewState()
        {
            Session["ISREFRESH2"] = refreshState;
            object[] allStates = new object[3];
            allStates[0] = base.SaveViewState();
            allStates[1] = !refreshState;
            return allStates;
        }
    }
}
