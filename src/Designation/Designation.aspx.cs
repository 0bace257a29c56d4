/*
 * Runs a designation setup page. On first load it fills a department drop-down and a parent
 * designation drop-down from business-layer lists. Later client AJAX requests send a command word,
 * which the AJAX handler dispatches to refill the lists, save, or change status. The session
 * values OrgID, clsID and DepartmentID scope every query: when clsID is not "5" and DepartmentID
 * is non-empty, the lists are limited to that department and it is preselected. Save and status
 * methods return a message that the handler shows in a radalert, followed by the client
 * RefreshList call, and each method catches its own exceptions and turns them into an alert
 * script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AutoDCR.SWC.Global;
using AutoDCR.SWC.BLL;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;
using System.Collections.Generic;

using Telerik.Web.UI;

namespace TELRELOR.Admin.Designation
{
    public partial class Designation : System.Web.UI.Page
    {
        /// <summary>
        /// Lists are filled only on the first request, and departments must come first because
        /// FillDesignation keeps only designations whose DeptID matches the value currently
        /// selected in cboParentDepartment.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FillDepartment();
                FillDesignation();
                // Queues the client function SetHeightWidth to run once the response reaches the
                // browser.
                this.TelerikAjaxManager1.ResponseScripts.Add("javascript:SetHeightWidth();");

               

            }
        }

        /// <summary>
        /// The client argument is split on '$' and only the first piece picks the action, so
        /// "SaveData$anything" runs the save branch; an unknown word falls to default and does
        /// nothing.
        /// </summary>
        protected void TelerikAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string[] arg = null;
            string strMessage;
            arg = e.Argument.Split('$');


            switch (arg[0])
            {
                case "fillDesignByID":
                    FillDesignationByID();
                    break;

                case "fillDesign":
                    FillDesignation();
                    break;

                case "SaveData":
                    strMessage = SaveDesignation();
                    // The returned message is placed inside a JavaScript string literal and shown
                    // in a 330 by 100 alert titled "Message", after which RefreshList runs on the
                    // client.
                    this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
                    break;

                case "DeActivate":
                    // SetDeActivate receives false as the status flag here, while SetActivate
                    // below receives true; both write that flag to the records named in
                    // hidSelectedDeptID.
                    strMessage = SetDeActivate(false);
                    this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
                    break;


                case "Activate":
                    strMessage = SetActivate(true);
                    this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
                    break;
                
                default:
                    break;
            }
        }

        #region Methods

        /// <summary>
        /// Rebuilds cboParentDepartment from the organisation's departments, either with a
        /// "---Select Department---" placeholder of value "0" or, for a department-restricted user,
        /// with no placeholder and the user's own department selected.
        /// </summary>
        private void FillDepartment()
        {
            List<AutoDCR.SWC.Setup.EL.Department> objGetManageDep = null;
            AutoDCR.SWC.Setup.BLL.Department objGetManage = null;
            string DeptID = "";

            int result = 0;

            try
            {
                // A missing clsID, DepartmentID or OrgID session entry makes ToString throw a
                // NullReferenceException, which the catch below turns into an error alert.
                if ((Session["clsID"].ToString() != "5"))
                    if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                        DeptID = Session["DepartmentID"].ToString();

                cboParentDepartment.Items.Clear();
                objGetManage = new AutoDCR.SWC.Setup.BLL.Department();
                objGetManageDep = objGetManage.GetDepartments(Convert.ToInt32(Session["OrgID"].ToString()), DeptID, "", "", "", "", "", "", "", "DeptName", true,"");
                foreach (AutoDCR.SWC.Setup.EL.Department objDept in objGetManageDep)
                {
                    cboParentDepartment.Items.Add(Convert.ToString(objDept.DepartmentName));
                    // result counts the items added so far, so Items[result] is always the item
                    // just appended; for the third department result is 2, and that item gets the
                    // department ID as its value.
                    cboParentDepartment.Items[result].Value = Convert.ToString(objDept.DepartmentID);
                    result = result + 1;
                }

                // An empty DeptID means no department restriction; if the session department is
                // not in the list, FindByValue returns null and IndexOf yields -1.
                if (DeptID == "")
                {
                    cboParentDepartment.Items.Insert(0, "---Select Department---");
                    cboParentDepartment.Items[0].Value = "0";
                }
                else
                    cboParentDepartment.SelectedIndex = cboParentDepartment.Items.IndexOf(cboParentDepartment.Items.FindByValue(DeptID));
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objGetManageDep = null;
                objGetManage = null;
                DeptID = null;
            }
        }

        /// <summary>
        /// Refills cboParentDesignation with only those designations that belong to the department
        /// currently chosen in cboParentDepartment, so it depends on FillDepartment having run and
        /// on the current selection.
        /// </summary>
        private void FillDesignation()
        {
            List<AutoDCR.SWC.Setup.EL.Designation> objGetManageDesig;
            AutoDCR.SWC.Setup.BLL.Designation objGetManage;
            string DeptID = "";

            int result = 0;

            try
            {
                //Retrieve the Session Variables
                if ((Session["clsID"].ToString() != "5"))
                    if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                        DeptID = Session["DepartmentID"].ToString();

                cboParentDesignation.Items.Clear();
                objGetManage = new AutoDCR.SWC.Setup.BLL.Designation();
                // Pulls the same designation list as FillDesignationByID; the department filter is
                // applied in the loop below rather than in this query.
                objGetManageDesig = objGetManage.GetDesignations(Convert.ToInt32(Session["OrgID"].ToString()), DeptID, "", "", "", "", "", "", "", "", "Des.DesignationName", true, 0, -1);
                foreach (AutoDCR.SWC.Setup.EL.Designation objDesig in objGetManageDesig)
                {
                    // The comparison is string to string: with department value "12" only
                    // designations whose DeptID is 12 are kept, and with the placeholder "0" only
                    // those with DeptID 0.
                    if ((cboParentDepartment.Value.Equals(Convert.ToString(objDesig.DeptID))))
                    {
                        cboParentDesignation.Items.Add(objDesig.DesignationName);
                        cboParentDesignation.Items[result].Value = Convert.ToString(objDesig.DesignationID);
                        result = result + 1;
                    }
                }
                // The "-1" placeholder is added only for unrestricted users; for a restricted user
                // the department box is reselected to the session department instead, and the
                // designation list gets no placeholder.
                if (DeptID == "")
                {
                    cboParentDesignation.Items.Insert(0, "---Select Parent Designation---");
                    cboParentDesignation.Items[0].Value = "-1";
                }
                else
                    cboParentDepartment.SelectedIndex = cboParentDepartment.Items.IndexOf(cboParentDepartment.Items.FindByValue(DeptID));
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error message\", null, null);");
            }
            finally
            {
                objGetManage = null;
                objGetManageDesig = null;
            }
        }

        /// <summary>
        /// Refills cboParentDesignation with every designation returned, without filtering on the
        /// department box, always prepends "---Parent Designation---" with value "0", and then
        /// selects the entry whose value equals HiddenFieldParentID.
        /// </summary>
        private void FillDesignationByID()
        {
            List<AutoDCR.SWC.Setup.EL.Designation> objGetManageDesig;
            AutoDCR.SWC.Setup.BLL.Designation objGetManage;
            string DeptID = "";

            int result = 0;

            try
            {
                //Retrieve the Session Variables
                if ((Session["clsID"].ToString() != "5"))
                    if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                        DeptID = Session["DepartmentID"].ToString();

                cboParentDesignation.Items.Clear();
                objGetManage = new AutoDCR.SWC.Setup.BLL.Designation();
                objGetManageDesig = objGetManage.GetDesignations(Convert.ToInt32(Session["OrgID"].ToString()), DeptID, "", "", "", "", "", "", "", "", "Des.DesignationName", true, 0, -1);
                foreach (AutoDCR.SWC.Setup.EL.Designation objDesig in objGetManageDesig)
                {
                    cboParentDesignation.Items.Add(objDesig.DesignationName);
                    cboParentDesignation.Items[result].Value = Convert.ToString(objDesig.DesignationID);
                    result = result + 1;
                }
                cboParentDesignation.Items.Insert(0, "---Parent Designation---");
                cboParentDesignation.Items[0].Value = "0";
                // If HiddenFieldParentID matches no item, FindByValue returns null and IndexOf
                // yields -1.
                cboParentDesignation.SelectedIndex = cboParentDesignation.Items.IndexOf(cboParentDesignation.Items.FindByValue(HiddenFieldParentID.Value));
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error message\", null, null);");
            }
            finally
            {
                objGetManage = null;
                objGetManageDesig = null;
            }
        }

        /// <summary>
        /// Builds a designation record from the form and session, then creates it when
        /// hidSelectedDeptID is "0" or updates the record with that ID otherwise; the returned text
        /// becomes the alert message.
        /// </summary>
        private string SaveDesignation()
        {
            string retVal = "";
            AutoDCR.SWC.Setup.BLL.Designation objDesignation;
            AutoDCR.SWC.Setup.EL.Designation objData;

            try
            {
                objData = new AutoDCR.SWC.Setup.EL.Designation();
                // Both placeholder values, "0" from FillDesignationByID and "-1" from
                // FillDesignation, are stored as ParentID 0.
                if (cboParentDesignation.Value != "0" && cboParentDesignation.Value != "-1")
                    objData.ParentID = Convert.ToInt32(cboParentDesignation.Value);
                else
                    objData.ParentID = 0;
                // Single quotes are doubled before the text is handed to the business layer, so
                // "Manager's" becomes "Manager''s".
                objData.DesignationName = txtDesignationName.Value.Trim().Replace("'", "''");
                objData.DesignationShortName = txtShortName.Value.Trim().Replace("'", "''");
                // With the department placeholder still selected this gives DeptID 0.
                objData.DeptID = Convert.ToInt32(cboParentDepartment.Value);
                objData.OrgID = Convert.ToInt32(Session["OrgID"].ToString());
                objData.CreatedOn = DateTime.Now;
                objData.CreatedOfficeId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.UserOfficeID));
                objData.CadreID = 0;
                objData.SysCode = txtSystemCode.Value;
                
                objDesignation = new AutoDCR.SWC.Setup.BLL.Designation();
                // hidSelectedDeptID carries the designation ID being edited; a non-numeric value
                // makes Convert.ToInt32 throw, and the catch below reports it.
                if (hidSelectedDeptID.Value == "0")
                {
                    objDesignation.CreateDesignation(objData);
                    // The business layer reports validation problems through objData.VErr instead
                    // of throwing, and its Description then replaces the success text.
                    if (objData.VErr != null)
                        retVal = objData.VErr.Description;
                    else
                        retVal = "Designation has been added successfully.";
                }
                else
                {
                    //Update Existing Record
                    objData.DesignationID = Convert.ToInt32(hidSelectedDeptID.Value);
                    objDesignation.UpdateDesignation(objData);
                    if (objData.VErr != null)
                        retVal = objData.VErr.Description;
                    else
                        retVal = "Designation has been updated successfully.";
                }
            }
            catch (Exception ex)
            {
                // On an exception the error alert is queued here and the method returns an empty
                // string.
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Message\", null, null); RefreshList();");
                return retVal;
            }
            finally
            {
                objDesignation = null;
                objData = null;
            }
            return retVal;
        }

        /// <summary>
        /// Sends only a status flag plus the raw hidSelectedDeptID text to SetStatus. The message
        /// is chosen in this order: a VErr description first, then a database error when SetStatus
        /// returns false, then success.
        /// </summary>
        public string SetDeActivate(bool StatusFlag)
        {
            AutoDCR.SWC.Setup.BLL.Designation objDesignation;
            AutoDCR.SWC.Setup.EL.Designation objData;
            string retVal = "";
            try
            {
                objData = new AutoDCR.SWC.Setup.EL.Designation();
                objData.StatusFlag  = StatusFlag;
                objDesignation = new AutoDCR.SWC.Setup.BLL.Designation();
                bool result = objDesignation.SetStatus(objData, hidSelectedDeptID.Value);
                if (objData.VErr != null)
                    retVal = objData.VErr.Description;
                else if (!result)
                    retVal = "Error Occurred while Database access ";
                else
                    retVal ="Designation(s) has been deactivated successfully.";

            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Message\", null, null); RefreshList();");
                return retVal;
            }
            finally
            {
                objData = null;
                objDesignation = null;
            }
            return retVal;

        }

        /// <summary>
        /// Follows the same steps as SetDeActivate with the same message order, differing only in
        /// the success text.
        /// </summary>
        public string SetActivate(bool StatusFlag)
        {
            AutoDCR.SWC.Setup.BLL.Designation objDesignation;
            AutoDCR.SWC.Setup.EL.Designation objData;
            string retVal = "";

            try
            {
                objDesignation = new AutoDCR.SWC.Setup.BLL.Designation();
                objData = new AutoDCR.SWC.Setup.EL.Designation();
                objData.StatusFlag = StatusFlag;
                 bool result = objDesignation.SetStatus(objData, hidSelectedDeptID.Value);
                if (objData.VErr != null)
                    retVal = objData.VErr.Description;
                else if (!result)
                    retVal = "Error Occurred while Database access ";
                else
                    retVal = "Designation(s) has been activated successfully.";
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Message\", null, null); RefreshList();");
                return retVal;
            }
            finally
            {
                objDesignation = null;
                objData = null;

            }
            return retVal;
        }
        #endregion

    }
}
