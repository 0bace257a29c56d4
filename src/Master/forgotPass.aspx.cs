/*
 * Handles a forgotten-password request sent through the Telerik AJAX manager. The save argument
 * runs btnSavelink_Click, which looks up the person by login name and calls
 * SendNotificationForUser if the stored email matches the one entered. That method makes a
 * five-character verification code with Gen_Psw. It then builds a ConfirmPassword.aspx link whose
 * sO value is derived from the stored Password value and the code, and emails both the code and
 * the link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;


using BPAMS.Common;

namespace TELRELOR.Admin.Master
{
    public partial class forgotPass : System.Web.UI.Page
    {
        public int PersonID
        {
            get
            {
                // Convert.ToInt32 gives 0 when iId is missing.
                return Convert.ToInt32(Request.QueryString["iId"]);
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {

                }
                catch
                {

                }
            }
        }



        public void TelerikAjaxManager1_AjaxRequest(object sender, Telerik.Web.UI.AjaxRequestEventArgs e)
        {
            string _ar = e.Argument;

            // Only the argument save does anything; any other argument is ignored.
            switch (_ar)
            {
                case "save":
                    btnSavelink_Click();
                    break;

            }
        }


        protected void btnSavelink_Click()
        {
            // The button is disabled while the request is handled and re-enabled only when the
            // details do not match.
            btnSubmit.Disabled = true;
            AutoDCR.SWC.Setup.EL.Person oPerson = new AutoDCR.SWC.Setup.EL.Person();
            AutoDCR.SWC.Setup.BLL.Person oPersonBLL = new AutoDCR.SWC.Setup.BLL.Person();
            string sLoginName = null;
            sLoginName = txtusername.Text;
            oPerson = oPersonBLL.GetExpertByLoginNm(sLoginName, -1);

            // Exact, case-sensitive comparison of the stored email with the trimmed input.
            if (oPerson.Email== txtEmailID.Text.Trim())
            {
                SendNotificationForUser(oPerson.PersonID);
                Lblmsssage.Text = "Reset password link has been mailed to your Email Id.";
            }
            else
            {
                TelerikAjaxManager1.Alert("Please Enter Correct Login Name And Email ID.");
                btnSubmit.Disabled = false;
            }

        }

        /// <summary>
        /// Builds a string of Lenght characters from four System.Random instances, each seeded with
        /// one 32-bit word of 16 bytes from RNGCryptoServiceProvider. A length of 0 or less returns
        /// null because Psw starts as null.
        /// </summary>
        public string Gen_Psw(int Lenght, bool Reset= false)
        {
            byte[] Seeds = new byte[16];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider()) rng.GetBytes(Seeds);
            Random ObjRandom = new Random(BitConverter.ToInt32(Seeds, 0));
            Random ObjRandom2 = new Random(BitConverter.ToInt32(Seeds, 4));
            Random ObjRandom3 = new Random(BitConverter.ToInt32(Seeds, 8));
            string Psw = null;
            Random Fltr = new Random(BitConverter.ToInt32(Seeds, 12));
            int Le = 0;

            //Get random number to choose the case of letter.
            int[] i = new int[3];
            //The three array element are used to show the case of the next letter.
            //For example i(0)- The first loop show the number, the second loop show the uppercase and the 3rd show the lowercase.
            string[] Cd = new string[3];
            int Ty = 0;
            Le = 1;
            for (; Le <= Lenght; Le++)
            {
                i[0] = ObjRandom.Next(48, 57);
                i[1] = ObjRandom2.Next(65, 90);
                i[2] = ObjRandom3.Next(97, 122);
                Cd[0] = Convert.ToChar(i[0]).ToString();
                Cd[1] = Convert.ToChar(i[1]).ToString();
                Cd[2] = Convert.ToChar(i[2]).ToString();
                // Next(0, 3) yields 0, 1 or 2, choosing which of the three candidates for this
                // position is appended.
                Ty = Fltr.Next(0, 3);
                Psw = Psw + Cd[Ty];
            }
            return Psw;
        }

        private void SendNotificationForUser(int iPersonID)
        {
            AutoDCR.SWC.Setup.EL.Person oPersonDTO = new AutoDCR.SWC.Setup.EL.Person();
            AutoDCR.SWC.Setup.BLL.Person oPersonBLL = new AutoDCR.SWC.Setup.BLL.Person();
            oPersonDTO = oPersonBLL.GetExpertByID(iPersonID, -1);

            BPAMS.Common.fnCommon objCommonfunc = new BPAMS.Common.fnCommon();
            string strUrl = null;
            string strLogin = null;
            strLogin = BPAMS.Common.fnCommon.EnryptString(txtusername.Text);
            string passvrifyno = Gen_Psw(5, false);
             // sO carries the encrypted MD5 hex of the stored Password joined with the MD5 hex of
             // the code; iXYZ carries the encrypted login name as typed.
             strUrl = "ConfirmPassword.aspx?sO=" + fnCommon.EnryptString(AutoDCR.SWC.Setup.BLL.SWCLogin.MD5Hex(oPersonDTO.Password + AutoDCR.SWC.Setup.BLL.SWCLogin.MD5Hex(passvrifyno))) + "&iXYZ=" +strLogin;
            // Mail is sent only when the stored email is not blank.
            if (!string.IsNullOrEmpty(oPersonDTO.Email.Trim()))
            {
                objCommonfunc.SentNotification("", "", oPersonDTO.Email, "Change Your Password.", @" <span style='font-family:Courier New;'>Please click on the given below link to reset password. <br> <br> Verification Code = " + passvrifyno + @" <br> <br> <a href=" + AutoDCR.SWC.Global.Config.ServerPath() + "/SWC.Admin/SecurePages/" + @strUrl + @"> Change Password  </a> </span> ", 2
                , "", "", "", 0);

            }
        }

    
    }
}
