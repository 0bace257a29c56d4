/*
 * Lets a user pick a department type, enter a name and code, and then create or update a
 * department, or switch the status of the selected department(s), all through AJAX requests from
 * the page. Page_Load fills the type list once. TelerikAjaxManager1_AjaxRequest then sends each
 * client command to SaveDepartment, SetDeActivate or SetActivate. Those three handlers read the
 * record to act on from hidSelectedDeptID, build an entity carrying audit fields taken from
 * session, pass it to the business-layer Department class and reply with a radalert script.
 * Exceptions are caught and sent back as an error alert instead of being thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.BLL;
using Telerik.Web.UI;

namespace TELRELOR.Admin.Department
{
    public partial class Department : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request and not on AJAX postbacks, so the type list is
            // not rebuilt on each command.
            if (!IsPostBack)
            {
                this.FillDepartment();
                // Asks the browser to run the client function SetHeightWidth once this response
                // arrives.
                this.TelerikAjaxManager1.ResponseScripts.Add("javascript:SetHeightWidth();");
            }

        }
        protected void TelerikAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string[] strArgument = null;
            string stArgs = e.Argument;
            // The argument is '$'-separated and only its first part picks the action, so
            // "DeActivate$12" and "DeActivate" both run SetDeActivate; an argument with no '$'
            // comes back as a single part.
            strArgument = stArgs.Split('$');
            string strFirstArg = strArgument[0];

            // Matching is exact and case-sensitive, and an unknown command does nothing and sends
            // no reply script.
            switch (strFirstArg)
            {
                case "SaveData":
                    this.SaveDepartment();
                    break;
                case "DeActivate":
                    this.SetDeActivate();
                    break;
                case "Activate":
                    this.SetActivate();
                    break;
            }
        }

        private void FillDepartment()
        {
            string strDeptId = "";
            try
            {
                // Users whose session clsID is not "5" get their session DepartmentID preselected.
                // For clsID "5", or an empty DepartmentID, strDeptId stays empty and the list
                // shows a placeholder. A missing session key makes ToString throw, and the catch
                // below turns that into an alert.
                if (Session["clsID"].ToString() != "5")
                    if (!String.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                        strDeptId = Session["DepartmentID"].ToString();

                // The list must be filled from enDepartmentEnum before either branch below runs,
                // since both the placeholder insert and the FindByValue lookup work on these
                // items.
                AutoDCR.SWC.Global.clsFunctions.FillEnumtoCbo(this.cboDepartmentType,
                         typeof(Enums.enDepartmentEnum));

                if (strDeptId == "")
                {
                    // The placeholder has value "0", which SaveDepartment reads as no parent and
                    // stores as ParentID 0.
                    this.cboDepartmentType.Items.Insert(0, "---Select Department Type---");
                    this.cboDepartmentType.Items[0].Value = "0";
                }
                else
                    this.cboDepartmentType.SelectedIndex = this.cboDepartmentType.Items.IndexOf(this.cboDepartmentType.Items.FindByValue(strDeptId));

            }
            catch (Exception ex)
            {
                // The text from ShowException is placed inside double quotes in the alert script.
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                strDeptId = null;
            }

        }

        private void SaveDepartment()
        {
            AutoDCR.SWC.Setup.BLL.Department objBLL;
            AutoDCR.SWC.Setup.EL.Department objEL;
            string strResMsg = string.Empty;
            try
            {
                objEL = new AutoDCR.SWC.Setup.EL.Department();
                // Value "0" means the placeholder is selected. Any other value must parse as an
                // int, or Convert throws and the catch shows an error alert.
                if (this.cboDepartmentType.SelectedValue != "0")
                    objEL.ParentID = Convert.ToInt32(this.cboDepartmentType.SelectedValue);
                else
                    objEL.ParentID = 0;

                objEL.DepartmentName = txtDepartmentName.Value;
                objEL.DepartmentCode = txtCodeNo.Value;
                // DepartmentType is always the Department hierarchy type; the drop-down only
                // supplies ParentID.
                objEL.DepartmentType = Convert.ToByte(AutoDCR.SWC.Setup.EL.Lookup.HierarchyType.Department);
                // Organisation and creator fields come from session, and if Session["OrgID"] is
                // missing, ToString throws before the business layer is called.
                objEL.OrgID = Convert.ToInt32(Session["OrgID"].ToString());
                objEL.CreatedOn = DateTime.Now;
                objEL.Status = Convert.ToByte(AutoDCR.SWC.Setup.EL.StatusFlag.ACTIVE);
                objEL.CreatedOfficeID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginOffice));
                objEL.CreatedByClsID = Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginClassID));
                objEL.CreatedByID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginPersonID));
                objBLL = new AutoDCR.SWC.Setup.BLL.Department();

                // hidSelectedDeptID "0" means a new department. Any other value is taken as the ID
                // of the department to update.
                if (this.hidSelectedDeptID.Value == "0")
                {
                    objBLL.CreateDepartment(objEL);
                    // The business layer reports validation problems through VErr on the entity
                    // rather than by throwing, so VErr is checked after each call.
                    if (objEL.VErr != null)
                        strResMsg = objEL.VErr.Description;
                    else
                        strResMsg = "Department has been added successfully.!";
                }
                else
                {
                    objEL.DepartmentID = Convert.ToInt32(hidSelectedDeptID.Value);
                    objBLL.UpdateDepartment(objEL);
                    if (objEL.VErr != null)
                        strResMsg = objEL.VErr.Description;
                    else
                        strResMsg = "Department has been updated successfully.!";
                }
                // The client function clkReset is called after the alert in both the success case
                // and the VErr case.
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strResMsg + "\", 330, 100, \"Message\", null, null); clkReset();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objBLL = null;
                objEL = null;
                strResMsg = null;
            }

        }
        private void SetDeActivate()
        {
            AutoDCR.SWC.Setup.BLL.Department objBLL;
            AutoDCR.SWC.Setup.EL.Department objEL;
            string strResMsg = string.Empty;
            bool bResult = false;
            try
            {
                objEL = new AutoDCR.SWC.Setup.EL.Department();
                // StatusFlag false requests deactivation. The records to change are given to
                // SetStatus as the raw hidSelectedDeptID string.
                objEL.StatusFlag = false;
                objEL.ModifiedByID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginPersonID));
                objEL.ModifiedByClsID = Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginClassID));
                objBLL = new AutoDCR.SWC.Setup.BLL.Department();
                bResult = objBLL.SetStatus(objEL, hidSelectedDeptID.Value);
                // Here only the returned flag decides the message; VErr is not read, unlike in
                // SetActivate.
                if (!bResult)
                    strResMsg = "Error Occurred while Database access ";
                else
                    strResMsg = "Selected department(s) are deactivated successfully.!";

                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strResMsg + "\", 330, 100, \"Message\", null, null); clkReset();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objBLL = null;
                objEL = null;
            }
        }
        private void SetActivate()
        {
            AutoDCR.SWC.Setup.BLL.Department objBLL;
            AutoDCR.SWC.Setup.EL.Department objEL;
            string strResMsg = string.Empty;
            bool bResult = false;
            try
            {
                objEL = new AutoDCR.SWC.Setup.EL.Department();
                objEL.StatusFlag = true;
                objEL.ModifiedByID = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginPersonID));
                objEL.ModifiedByClsID = Convert.ToByte(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.wLoginClassID));
                objBLL = new AutoDCR.SWC.Setup.BLL.Department();
                bResult = objBLL.SetStatus(objEL, hidSelectedDeptID.Value);
                // VErr is checked first, so a validation message wins even if SetStatus returned
                // true. Otherwise a false result gives the database-error text.
                if (objEL.VErr!=null)
                    strResMsg = objEL.VErr.Description ;
                else if (!bResult)
                    strResMsg = "Error Occurred while Database access ";
                else
                    strResMsg = "Selected department(s) are Activated successfully.!";
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strResMsg + "\", 330, 100, \"Message\", null, null); clkReset();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objEL = null;
                objBLL = null;
            }
        }
    }
}
