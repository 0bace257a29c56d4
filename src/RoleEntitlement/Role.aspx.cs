/*
 * Code-behind for a role entry page. The first load fills a department dropdown, limited by the
 * session's department. An AJAX "SaveRole" request then creates or updates a role from the entered
 * name and the chosen department. The organisation id comes from session on every request and is
 * copied to a hidden field, and save results come back as an alert followed by a client list
 * refresh.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Telerik.Web.UI;

namespace TELRELOR.Admin.RoleEntitlement
{
    public partial class Role : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            int orgid = Convert.ToInt32(Session["OrgID"].ToString());
            // hidOrgID is refreshed on every request, postbacks included.
            hidOrgID.Value = Session["OrgID"].ToString();

            if (!IsPostBack)
            {
                fillDepartment();
            }
        }

        #region Functions

        private void fillDepartment()
        {
            string DeptID = "";
            // Class id "5" gets all departments; otherwise a non-empty session DepartmentID
            // restricts the query to that single department.
            if (Session["clsID"].ToString() != "5")
            {
                if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                    DeptID = Session["DepartmentID"].ToString();
            }
            cboDepartment.Items.Clear();
            AutoDCR.SWC.Setup.BLL.Department obj = new AutoDCR.SWC.Setup.BLL.Department();
            List<AutoDCR.SWC.Setup.EL.Department> objDept = new List<AutoDCR.SWC.Setup.EL.Department>();
            objDept = obj.GetDepartments(Convert.ToInt32(Session["OrgID"].ToString()), DeptID, "",
                                               "", "", "", "", "", "", "DeptName", true, "");
            if (objDept.Count > 0)
            {
                int i = 0;
                foreach (AutoDCR.SWC.Setup.EL.Department objArea in objDept)
                {
                    cboDepartment.Items.Add(objArea.DepartmentName);
                    // Post-increment sets the value on the item just added and then advances the
                    // index.
                    cboDepartment.Items[i++].Value = Convert.ToString(objArea.DepartmentID);

                }
            }

            // With no department filter a "0" placeholder heads the list; with one, the item whose
            // value matches that department is preselected instead.
            if (DeptID == "")
            {
                cboDepartment.Items.Insert(0, "---Department---");
                cboDepartment.Items[0].Value = "0";
            }
            else
            {
                cboDepartment.SelectedIndex = cboDepartment.Items.IndexOf(cboDepartment.Items.FindByValue(DeptID));
            }
        }

        #endregion



        #region "Ajax "

        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            // Any other argument is ignored, with no alert and no refresh.
            if (e.Argument == "SaveRole")
            {
                string status = SaveRole();
                RadAjaxManager1.Alert(status);
                RadAjaxManager1.ResponseScripts.Add("Javascripts:RefreshList()");
            }
        }

        private string SaveRole()
        {
            try
            {
                string s = string.Empty;
                bool bStatus;
                int _orgID = Convert.ToInt32(Session["OrgID"].ToString());
                AutoDCR.SWC.Setup.EL.Role objRole = new AutoDCR.SWC.Setup.EL.Role();
                AutoDCR.SWC.Setup.BLL.Role objRoleBLL = new AutoDCR.SWC.Setup.BLL.Role();
                // The department dropdown value is stored as the creating office id; the
                // placeholder gives 0.
                objRole.CreatedOfficeId = Convert.ToInt32(cboDepartment.Value);
                objRole.CreatedOn = System.DateTime.Now;
                objRole.OrgID = Convert.ToInt32(Session["OrgID"].ToString());
                objRole.RoleName = txtRoleName.Value;
                // Remarks takes the role name as well.
                objRole.Remarks = txtRoleName.Value;

                // A hidSelectedRoleID above 0 means edit, so the id is copied onto the role and
                // the update message chosen; an empty or non-numeric value throws here and ends in
                // the catch below.
                if (Convert.ToInt32(hidSelectedRoleID.Value) > 0)
                {
                    objRole.RoleID = Convert.ToInt32(hidSelectedRoleID.Value);
                    s = "Role Updated Successfully.";
                }
                else
                    s = "Role Added Successfully.";



                // The name check runs before any write and also gets the selected role id; a true
                // result returns the duplicate message without saving.
                bStatus = objRoleBLL.DuplicateName(_orgID, txtRoleName.Value, Convert.ToInt32(hidSelectedRoleID.Value));

                if (bStatus == true)
                {
                    s = "Role Already Exits.";
                    return s;
                }

                if (objRoleBLL.CreateRole(objRole))
                {
                    return s;
                }
                else
                {
                    return "Ooppss!! An error occured, Please try again later.";
                }
            }
            catch (Exception e)
            {
                // Any exception is logged with page and method name and turned into the generic
                // error text, so the AJAX handler still has a message to alert.
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "Role", "SaveRole", e.ToString());
                return "Ooppss!! An error occured, Please try again later.";
            }
        }

        #endregion

    }
}
