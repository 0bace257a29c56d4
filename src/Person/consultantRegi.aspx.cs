/*
 * Registers a consultant from the form fields through the business-layer Person class. The client
 * posts "SaveAll" through RadAjaxManager1. SaveAll then copies the fields onto a Person entity,
 * creates or updates it depending on PersonID, and sends the result text to the client Refresh
 * function. Button2_Click only empties the security-code box.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TELRELOR.Admin.Person
{
    public partial class consultantRegi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        protected void Button2_Click(object sender, ImageClickEventArgs e)
        {
            this.txtSecCode.Value = "";
        }

        protected void RadAjaxManager1_AjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
        {
            string Args;
            Args = e.Argument;
            // Only the exact text "SaveAll" does anything; any other argument is ignored.
            switch (Args)
            {
                case "SaveAll":
                    this.SaveAll();
                    break;
            }
        }

        private void SaveAll()
        {
            string strErrDesc = null;
            AutoDCR.SWC.Setup.BLL.Person objBLLPerson = new AutoDCR.SWC.Setup.BLL.Person();
            // The entity comes from GetExpertByID(0, -1) rather than a constructor, and its
            // PersonID later decides between update and create.
            AutoDCR.SWC.Setup.EL.Person objELPerson = objBLLPerson.GetExpertByID(0, -1);
            objELPerson.Initials = cboTitle.Value;
            // Name parts are joined with "$", and Trim only affects the ends, so "A", "" and "B"
            // give "A$$B".
            objELPerson.Name = (this.txtFirstName.Value + "$" + this.txtMiddleName.Value + "$" + this.txtLastName.Value).Trim();
            objELPerson.Qualification = this.txtQualification.Value;
            objELPerson.RegistrationNo = this.txtRegistrationNo.Value;
            objELPerson.Email = this.txtEmailId.Value.Trim();
            objELPerson.Mobile = this.txtMobile.Value.Trim();
            objELPerson.Phone = this.txtHomePhone.Value.Trim();
            objELPerson.Fax = this.txtFax.Value.Trim();
            objELPerson.Address = this.txtAreaAddress.Value.Trim();
            objELPerson.Nationality = cboCountry.Value;
            objELPerson.State = cboState.Value;
            objELPerson.City = cboCity.Value;
            objELPerson.Zip = this.txtZip.Value.Trim();
            objELPerson.RoleID = ((int)AutoDCR.SWC.Setup.EL.Role.PersonRole.Expert);
            objELPerson.PersonTypeID = AutoDCR.SWC.Setup.EL.Person.PersonType.Consultant;
            // PANNumber is filled from txtAadhaarNo, and VerificationCode from the IDProofType
            // selection.
            objELPerson.PANNumber = this.txtAadhaarNo.Value.Trim();
            objELPerson.VerificationCode = IDProofType.Value;
            objELPerson.OrgId = Convert.ToInt32(Session["OrgID"].ToString());
            objELPerson.ClassID = 5;
            objELPerson.SubClassID = AutoDCR.SWC.Setup.EL.Person.SubClassType.Consultant;
		    

            // A PersonID above 0 means an existing record, which gets Existing status and modifier
            // audit fields and is updated. Otherwise the record is created with New status,
            // creator fields, and the current year as RegistrationYear.
            if (objELPerson.PersonID > 0)
            {
                objELPerson.Status = (byte)(AutoDCR.SWC.Setup.EL.Lookup.PersonStatus.Existing);
                objELPerson.ModifiedByClsID = (Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginClassID)));
                objELPerson.ModifiedByID = (Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginPersonID)));
                objELPerson.ModifiedOn = System.DateTime.Now;
                objBLLPerson.UpdatePerson(objELPerson);
                strErrDesc = "Consultant is Updated.";
            }
            else
            {
                objELPerson.Status = (Byte)(AutoDCR.SWC.Setup.EL.Lookup.PersonStatus.New);
                objELPerson.CreatedByClsID = (Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginClassID)));
                objELPerson.CreatedByID = (Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginPersonID)));
                objELPerson.CreatedOfficeID = (Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginOffice)));
                objELPerson.CreatedOn = System.DateTime.Now;
                objELPerson.CreationDate = DateTime.Now;
                objELPerson.RegistrationYear = DateTime.Now.Year.ToString();

                objBLLPerson.CreatePerson(objELPerson);
                strErrDesc = "Consultant is Added.";
            }
            // The success text is replaced only when both VErr and its Description are non-null.
            // SaveAll has no try/catch, so an exception from a session read or the business layer
            // ends the request without this reply.
            if (objELPerson.VErr != null)
            {
                if (objELPerson.VErr.Description != null)
                {
                    strErrDesc = objELPerson.VErr.Description;
                }
            }
            // The message is placed inside single quotes in the script passed to the client
            // Refresh function.
            RadAjaxManager1.ResponseScripts.Add("Javascripts:Refresh('" + strErrDesc + "')");

        }

    }

}
