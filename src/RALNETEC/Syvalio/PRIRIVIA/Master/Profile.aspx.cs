/*
 * Shows and edits the signed-in person's profile, using the login id in session as the person key.
 * Page_Load fills the form once through FillEmployee, and a client Ajax request with the argument
 * "Save" calls SavePersonInfo. Both methods re-read the person record first. Names are kept as
 * first$middle$last and addresses as line1$line2, so the two methods split and join with the same
 * $ separator. Failures surface as a radalert script instead of propagating.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;

namespace RALNETEC.Syvalio.PRIRIVIA.Master
{
    public partial class Profile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                int intPersonID = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.LoginID));

                FillEmployee(intPersonID);
            }
        }

        /// <summary>
        /// Any Ajax argument other than "Save" is ignored.
        /// </summary>
        protected void RadAjaxManager1_AjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
        {
            if (e.Argument == "Save")
            {
                int intPersonID = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.LoginID));
                SavePersonInfo(intPersonID);
            }
        }
        /// <summary>
        /// Copies the person record into the form controls. Nothing is filled when no matching
        /// person (PersonID 0 or below) is found.
        /// </summary>
        private void FillEmployee(Int32 LoginID)
        {
            AutoDCR.SWC.Setup.BLL.Person obj = new AutoDCR.SWC.Setup.BLL.Person();
            AutoDCR.SWC.Setup.EL.Person ObjInfo = new AutoDCR.SWC.Setup.EL.Person();
            try
            {
                ObjInfo = obj.GetExpertByID(LoginID, -1);
                if (ObjInfo.PersonID > 0)
                {
                    string[] strarry = null;
                    //1st Name- $2nd Name - 3rd Name

                    strarry = ObjInfo.Name.Split('$');
                    txtFirstName.Value = strarry[0];
                    if (strarry.GetUpperBound(0) > 0)
                    {
                        txtMiddleName.Value = strarry[1];
                        if (strarry.GetUpperBound(0) > 1)
                        {
                            txtLastName.Value = strarry[2];
                        }
                    }
                    cboTitle.Value = ObjInfo.Initials;
                    if (ObjInfo.Address.Split('$').GetUpperBound(0) > 0)
                    {
                        txtLine2.Value = ObjInfo.Address.Split('$')[1];
                    }
                    txtLine1.Value = ObjInfo.Address.Split('$')[0];
                    txtZip.Value = ObjInfo.Zip;
                    txtEmailId.Value = ObjInfo.Email.Trim();
                    lblUsername.InnerText = ObjInfo.LoginNm.Trim();

                    txtMobile.Value = ObjInfo.Mobile;
                    txtHomePhone.Value = ObjInfo.Phone;
                    txtFax.Value = ObjInfo.Fax;
                }
            }
            catch (Exception ex)
            {
                // The exception text is placed inside a double-quoted script string passed to
                // radalert.
                RadAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                obj = null;
                ObjInfo = null;
            }

        }
        /// <summary>
        /// Re-reads the stored record so fields absent from the form keep their values, then
        /// overwrites the editable ones and writes the record back.
        /// </summary>
        private void SavePersonInfo(int LoginID)
        {
            AutoDCR.SWC.Setup.BLL.Person obj = new AutoDCR.SWC.Setup.BLL.Person();
            AutoDCR.SWC.Setup.EL.Person ObjInfo = new AutoDCR.SWC.Setup.EL.Person();
            try
            {

                ObjInfo = obj.GetExpertByID(LoginID, -1);
                if (ObjInfo.PersonID > 0)
                {
                    // Joins with $ even when parts are empty, so a blank middle name stores
                    // "Ann$$Lee", which FillEmployee reads back to the same three boxes.
                    ObjInfo.Name = txtFirstName.Value + "$" + txtMiddleName.Value + "$" + txtLastName.Value;


                    ObjInfo.Initials = cboTitle.Value;

                    ObjInfo.Address = txtLine1.Value + "$" + txtLine2.Value;

                    ObjInfo.Zip = txtZip.Value;


                    ObjInfo.Email = txtEmailId.Value;
                    ObjInfo.Mobile = txtMobile.Value;
                    ObjInfo.Phone = txtHomePhone.Value;

                    ObjInfo.Fax = txtFax.Value;


                    obj.UpdatePerson(ObjInfo);
                    RadAjaxManager1.Alert("Information has been updated.");
                }

            }
            catch (Exception ex)
            {
                RadAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                obj = null;
                ObjInfo = null;
            }
        }

        /// <summary>
        /// Maps the codes "1" to "4" to titles; any other value, including null, falls back to
        /// "Mr.".
        /// </summary>
        protected string getInitials(string prefix)
        {
            switch (prefix)
            {
                case "1": return "Mr.";
                case "2": return "Mrs.";
                case "3": return "Ms.";
                case "4": return "Miss.";
                default: return "Mr.";
            }
        }


    }
}
