/*
 * Shows the signed-in person's profile and saves edits to the contact and address fields. On first
 * load, FillPersonDetails fetches the person whose id is the session's PERSONID, not the iPersonID
 * query value, and fills the labels, using a placeholder where a field is blank. An Ajax request
 * with argument "Save" runs savedata, which reloads that record, copies the form inputs over it
 * and stores it with UpdatePerson. It then calls FillPersonDetails again so the labels show the
 * new values. Errors on either path reach the browser as a radalert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AutoDCR.SWC.Setup.BLL;
using Telerik.WebControls;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.Person
{
    public partial class personInfo : System.Web.UI.Page
    {
        public int iPersonID
        {
            get
            {
                // A missing or empty value gives 0, and non-numeric text throws FormatException.
                if ((Request.QueryString["iPersonID"] == null) | string.IsNullOrEmpty(Request.QueryString["iPersonID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iPersonID"]);
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillPersonDetails();
            }
        }

        #region Fill Details
        private void FillPersonDetails()
        {
            try
            {
                int iPersonID = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.PERSONID));

                AutoDCR.SWC.Setup.BLL.Person clsDA = new AutoDCR.SWC.Setup.BLL.Person();

                AutoDCR.SWC.Setup.EL.Person objDA = new AutoDCR.SWC.Setup.EL.Person();

                objDA = clsDA.GetExpertByID(iPersonID, -1);

                // The labels stay empty when the lookup finds no person, since only a PersonID
                // above 0 fills them.
                if (objDA.PersonID > 0)
                {
                    lblInitials.InnerText = getInitials(objDA.Initials);

                    lblFirstname.InnerText = objDA.Name.Replace('$', ' ');

                    // Blank fields get a placeholder: "-" for designation and qualification, "_"
                    // for registration, and a space elsewhere. Department, unlike the rest, is
                    // compared without trimming.
                    if (objDA.DepartmentName != "")
                        lblDepartment.InnerText = objDA.DepartmentName;
                    else
                        lblDepartment.InnerText = " ";

                    if (objDA.DesignationName.Trim() != "")
                        lblDesignation.InnerText = objDA.DesignationName;
                    else
                        lblDesignation.InnerText = "-";

                    if (objDA.RegistrationNo.Trim() != "")
                        lblRegistration.InnerText = objDA.RegistrationNo;
                    else
                        lblRegistration.InnerText = "_";

                    if (objDA.Qualification.Trim() != "")
                        lblQualification.InnerText = objDA.Qualification;
                    else
                        lblQualification.InnerText = "-";

                    if (objDA.Email.Trim() != "")
                        lblEmail.InnerText =   objDA.Email ;
                    else
                        lblEmail.InnerText = " ";
                  
                    if (objDA.Mobile.Trim() != "")
                        lblMobile.InnerText = objDA.Mobile ;
                    else
                        lblMobile.InnerText = " ";

                    if (objDA.Phone.Trim() != "")
                        lblPhone.InnerText = objDA.Phone ;
                    else
                        lblPhone.InnerText = " ";

                    if (objDA.Fax.Trim() != "")
                        lblFax.InnerText = objDA.Fax ;
                    else
                        lblFax.InnerText = " ";

                    // The address stores its lines separated by '$', so "Road$Town" shows as two
                    // lines. Values of a single character are treated as blank.
                    if (objDA.Address.Trim() != "" && objDA.Address.Length > 1)
                        lblAreaAddress.InnerText = objDA.Address.Replace("$","\n") ;
                    else
                        lblAreaAddress.InnerText = " ";

                    if (objDA.City.Trim() != "")
                        lblCity1.InnerText = objDA.City ;
                    else
                        lblCity1.InnerText = " ";

                    if (objDA.State.Trim() != "")
                        lblState.InnerText = objDA.State.Replace('$',' ')  ;
                    else
                        lblState.InnerText = " ";

                    if (objDA.Nationality.Trim() != "")
                        lblCountry1.InnerText = objDA.Nationality ;
                    else
                        lblCountry1.InnerText = " ";

                    if (objDA.Zip.Trim() != "")
                        lblZip.InnerText = objDA.Zip ;
                    else
                        lblZip.InnerText = " ";
                     
                }
            }
            catch (Exception ex)
            {
                // HandleException builds the message text, which is placed in a 330 by 100 client
                // alert titled "Error Message".
                RadAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            
        }

        /// <summary>
        /// Matches the stored text, not a number, so null, blank or any value other than "1" to "4"
        /// yields "Mr.".
        /// </summary>
        private string getInitials(string Initials)
        {
            switch (Initials)
            {
                case "1":
                    return "Mr.";
                case "2":
                    return "Mrs.";
                case "3":
                    return "Ms.";
                case "4":
                    return "Miss";
            }
            return "Mr.";
        }

        /// <summary>
        /// Subtracts the birth year from this year, then takes one off if this year's birthday is
        /// still ahead. Someone born thirty years ago, but later in the calendar year than today,
        /// gives 30 and then 29.
        /// </summary>
        private int GetAge(DateTime Birthdate)
        {
            DateTime now = DateTime.Today;
            int age = now.Year - Birthdate.Year;
            if (Birthdate > now.AddYears(-age)) age--;

            return age;
        }
        #endregion
        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            // Any other argument is ignored.
            if (e.Argument == "Save")
                savedata();
        }
        private void savedata()
        {
            try
            {
                // The person saved is always the one in the session, matching the one
                // FillPersonDetails shows.
                int iPersonID = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.PERSONID));

                AutoDCR.SWC.Setup.BLL.Person clsDA = new AutoDCR.SWC.Setup.BLL.Person();
                AutoDCR.SWC.Setup.EL.Person objDA = new AutoDCR.SWC.Setup.EL.Person();
                // The record is reloaded so that fields the form does not edit, such as name and
                // designation, keep their stored values when it is written back.
                objDA = clsDA.GetExpertByID(iPersonID, -1);
                if (objDA.PersonID > 0)
                {

                    if (lblEmail.InnerText.Trim() != " ")
                        objDA.Email = txtEmailId.Value;
                    
                    if (objDA.Mobile.Trim() != " ")
                        objDA.Mobile = txtMobile.Value;

                    if (objDA.Phone.Trim() != " ")
                        objDA.Phone = txtHomePhone.Value;

                    if (objDA.Fax.Trim() != " ")
                        objDA.Fax = txtFax.Value;

                    if (objDA.Address.Trim() != " ")
                        objDA.Address = txtAreaAddress.Value;


                    if (objDA.City.Trim() != " ")
                        objDA.City = txtCity1.Value;

                    if (objDA.State.Trim() != " ")
                        objDA.State = txtState.Value;

                    if (objDA.Nationality.Trim() != " ")
                        objDA.Nationality = txtCountry1.Value;

                    if (objDA.Zip.Trim() != " ")
                        objDA.Zip = txtZip.Value;

                    // Refilling after the update shows what was saved, not what was typed.
                    clsDA.UpdatePerson(objDA);
                    FillPersonDetails();
                    RadAjaxManager1.Alert(" Profile is updated successfully");

                }
            }
            catch (Exception ex)
            {
                RadAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
        }
    }
}
