/*
 * Handles the login button: the typed captcha must match the session's code, ignoring case, before
 * the login name and the posted password hash go to SignIn; an empty result shows an error, else
 * the user goes to Home.aspx.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Setup.BLL;

namespace TELRELOR.Admin
{
    // The start: login name, password (its MD5 hex is posted in hidPassword) and the captcha code.
    public partial class Login : System.Web.UI.Page
    {
        protected HtmlInputText txtLoginNm;
        protected HtmlInputText txtCaptcha;
        protected HiddenField hidPassword;
        protected Label lblMsg;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // A missing session code also counts as a wrong captcha.
                if (Session["captchacode"] == null || !string.Equals(Convert.ToString(Session["captchacode"]), txtCaptcha.Value.Trim(), StringComparison.OrdinalIgnoreCase))
                    lblMsg.Text = "Please enter the correct captcha code.";
                else if (new SWCLogin().SignIn(txtLoginNm.Value.Trim(), hidPassword.Value) == "")
                    lblMsg.Text = "Invalid login name or password.";
                else
                    Response.Redirect("Home.aspx", false);
            }
            catch (Exception ex)
            {
                // Any failure, SignIn's included, is logged with its message while the user sees
                // only a general one.
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "Login", "btnLogin_Click", ex.Message);
                lblMsg.Text = "Please contact to Administrator.";
            }
        }
    }
}
