/*
 * Runs one page for two kinds of object category, office or location, chosen by the PageFrom query
 * value and kept in view state for later postbacks. BindHeader sets the labels and the
 * hidCategoryType flag ("0" office, "1" location), and it fills the first drop-down with
 * departments for office or with Enums.enObjectCategory values for location. Parent categories
 * come from the ObjectCategory business class with fixed class, subclass and type constants, and a
 * sub type of Organization or Location. AJAX commands split on '$' trigger refills, save, activate
 * and deactivate; these methods queue their own alert scripts, and all of them rely on Page_Load
 * having set iOrgID first.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AutoDCR.SWC.Global;
using AutoDCR.SWC.BLL;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;

using System.Collections.Generic;
using Telerik.Web.UI;


namespace TELRELOR.Admin.Master
{
    #region Page Button Events

    public partial class officeCategory : System.Web.UI.Page
    {
        /// <summary>
        /// Organisation ID read from session in every Page_Load, including AJAX postbacks; it is
        /// not kept between requests.
        /// </summary>
        int iOrgID;

        #region Page Sources

        /// <summary>
        /// The numeric values line up with the integer passed in the PageFrom query string, so 0
        /// selects office and 1 selects location.
        /// </summary>
        enum enPageFrom
        {
            Office = 0, Location = 1
        }

        /// <summary>
        /// On first read the mode is copied from the query string, or defaults to Location, into
        /// view state under ClientID plus "-PageFrom", so postbacks without the query string keep
        /// the same mode; ?PageFrom=0 gives Office. A non-numeric value makes Convert.ToInt16
        /// throw, and a number other than 0 or 1 casts to an unnamed value that the switches below
        /// do not match.
        /// </summary>
        private enPageFrom PageFrom
        {
            get
            {
                // This function is implemented to Store and retrieve the pagefrom
                if (ViewState[this.ClientID + "-PageFrom"] == null)
                {
                    if (Request.QueryString["PageFrom"] == null)
                        ViewState[this.ClientID + "-PageFrom"] = (int)enPageFrom.Location;
                    else
                        ViewState[this.ClientID + "-PageFrom"] = Convert.ToInt16(Request.QueryString["PageFrom"]);
                }
                // The stored value may be an int (default or setter) or a short (query path), and
                // Convert.ToInt16 accepts either.
                return (enPageFrom)Convert.ToInt16(ViewState[this.ClientID + "-PageFrom"]);
            }
            set
            {
                ViewState[this.ClientID + "-PageFrom"] = (int)value;
            }
        }
        #endregion

        #region Event and Methods

        /// <summary>
        /// OrgID is read before the IsPostBack check so that AJAX handlers, which skip the
        /// first-load block, still have iOrgID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Retrieve the Session Variables
            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
           
            if (!IsPostBack)
            {
                // BindHeader must run first: in office mode FillObjectCategoryID reads the
                // department drop-down's selected value, which only exists after FillDepartment.
                BindHeader();
                FillObjectCategoryID();
                this.TelerikAjaxManager1.ResponseScripts.Add("javascript:SetHeightWidth();");
    
            }
        }

        /// <summary>
        /// The first '$'-separated piece of the client argument picks the action; unknown words do
        /// nothing.
        /// </summary>
        protected void TelerikAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string[] arg = null;
            arg = e.Argument.Split('$');


            switch (arg[0])
            {
                case "cboParentDepartment":
                    // Triggered by the department list's client onchange handler; it refills
                    // parent categories for the new department but, unlike FillObjectCategoryID,
                    // does not reselect hidParentCategory.
                    FillObjectCategory();
                    break;

                case "fillParentCategory":
                    FillObjectCategoryID();
                    break;

                case "SaveData":
                    // After saving, the parent list is rebuilt so that it includes the new or
                    // renamed category and reselects hidParentCategory.
                    SaveObjectCategory();
                    FillObjectCategoryID();
                    break;

                case "DeActivate":
                    SetDeActivate();
                    break;


                case "Activate":
                    SetActivate();
                    break;
                
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the heading texts, hidCategoryType and the contents of cboParentDepartment for the
        /// current mode, then shows or hides the mapping-attribute controls.
        /// </summary>
        private void BindHeader()
        {
            switch (PageFrom)
            {
                case enPageFrom.Location:
                    IdCatInfo.Text = "Location Category";
                    lblCalterodyList.Text = "Location Category List";
                    IdDep.Text = "Category Type";
                    hidCategoryType.Value = "1";
                    // In location mode the first drop-down holds category types rather than
                    // departments; SaveObjectCategory later casts its selected value back to
                    // Enums.enObjectCategory.
                    clsFunctions.FillEnumtoCbo(cboParentDepartment, typeof(Enums.enObjectCategory));
                    break;

                case enPageFrom.Office:
                    IdCatInfo.Text = "Office Category";
                    lblCalterodyList.Text = "Office Category List";
                    hidCategoryType.Value = "0";
                     // Only office mode wires a client change handler, and it returns false so the
                     // drop-down change does not cause a full postback.
                     cboParentDepartment.Attributes.Add("onchange", "javascript:Change_cboParentDepartment(); return false;");
                    FillDepartment();
                    break;                    
            }

            // Hide Control depending on Page Redirect
            ShowHideControls();
        }

        /// <summary>
        /// The mapping-attribute label and checkbox show only for location categories; an empty
        /// Display value lifts the inline hiding.
        /// </summary>
        private void ShowHideControls()
        {
            switch (PageFrom)
            {
                case enPageFrom.Office:
                    lblMappingAttribute.Style.Add("Display", "none");
                    chkMappingAttribute.Style.Add("Display", "none");
                    break;

                case enPageFrom.Location:
                    lblMappingAttribute.Style.Add("Display", "");
                    chkMappingAttribute.Style.Add("Display", "");
                    break;
            }
        }

        /// <summary>
        /// Fills the department drop-down the same way as on the designation page: when clsID is
        /// not "5" and DepartmentID is set, only that department is listed and selected with no
        /// placeholder; otherwise a "0" placeholder is inserted first.
        /// </summary>
        private void FillDepartment()
        {
            List<AutoDCR.SWC.Setup.EL.Department> objGetManageDep = null;
            AutoDCR.SWC.Setup.BLL.Department objGetManage = null;

            int result = 0;
            string DeptID = "";

            //Retrieve the Session Variables
           

            try
            {
                if (Session["clsID"].ToString() != "5")
                    if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                        DeptID = Session["DepartmentID"].ToString();

                cboParentDepartment.Items.Clear();
                objGetManage = new AutoDCR.SWC.Setup.BLL.Department();
                objGetManageDep = objGetManage.GetDepartments(iOrgID, DeptID, "", "", "", "", "", "", "", "DeptName", true,"");
                foreach (AutoDCR.SWC.Setup.EL.Department objDept in objGetManageDep)
                {
                    cboParentDepartment.Items.Add(Convert.ToString(objDept.DepartmentName));
                    // result tracks the index of the item just added, so its value is set to the
                    // matching department ID.
                    cboParentDepartment.Items[result].Value = Convert.ToString(objDept.DepartmentID);
                    result = result + 1;

                }
                if (DeptID == "")
                {
                    cboParentDepartment.Items.Insert(0, "---Select Department---");
                    cboParentDepartment.Items[0].Value = "0";
                }
                else 
                {
                    // If the session department is not among the results, FindByValue returns null
                    // and IndexOf yields -1.
                    cboParentDepartment.SelectedIndex = cboParentDepartment.Items.IndexOf(
                        cboParentDepartment.Items.FindByValue(DeptID));
                }

            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
                
            }
            finally
            {
                objGetManage = null;
                objGetManageDep = null;
                DeptID = null;
            }
        }

        /// <summary>
        /// Rebuilds the parent category list for the current mode. Office mode filters by the
        /// selected department, with any negative ID turned into -1, and location mode passes 0. No
        /// item is reselected afterwards.
        /// </summary>
        private void FillObjectCategory()
        {
            cboParentCategory.Items.Clear();
            List<AutoDCR.SWC.Setup.EL.ObjectCategory> objGetObjectCategory = null;
            AutoDCR.SWC.Setup.BLL.ObjectCategory objGetObject = null;
            int result = 0;
            try
            {
                objGetObject = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                if (PageFrom == enPageFrom.Office)
                {
                    // SelectedValue is an empty string when the drop-down has no items, and
                    // Convert.ToInt32 then throws a FormatException that the catch reports.
                    int DeptID = Convert.ToInt32(cboParentDepartment.SelectedValue);
                    //Retrieve Office Category (Class ID = 6; Sub Class ID = 9; TypeID = 8; Sub Type ID = 1)
                    if (DeptID < 0) DeptID = -1;
                    
                    // Office categories are requested with the Organization sub type and the
                    // department ID; the location branch differs in sub type and passes 0 in place
                    // of a department.
                    objGetObjectCategory = objGetObject.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Organization, "", "", DeptID, Enums.enObjectCategory.All);
                }
                else
                    //When page is redirected from location category 
                    //Retrieve Location Category (Class ID = 6; Sub Class ID = 9; TypeID = 8; Sub Type ID = 2)
                    objGetObjectCategory = objGetObject.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Location, "", "", 0, Enums.enObjectCategory.All);
                
                foreach (AutoDCR.SWC.Setup.EL.ObjectCategory objCategory in objGetObjectCategory)
                {
                    cboParentCategory.Items.Add(objCategory.CategoryName);
                    cboParentCategory.Items[result].Value = Convert.ToString(objCategory.CategoryID);
                    result = result + 1;

                }
                // The placeholder is inserted after the loop so it lands at index 0 with value
                // "0", which SaveObjectCategory treats as no parent.
                cboParentCategory.Items.Insert(0, "---Select Parent Category---");
                cboParentCategory.Items[0].Value = "0";
     
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objGetObjectCategory = null;
                objGetObject = null;

            }
        }

        /// <summary>
        /// Builds the same parent category list as FillObjectCategory and then selects the entry
        /// whose value equals hidParentCategory. In location mode it passes -1 where
        /// FillObjectCategory passes 0.
        /// </summary>
        private void FillObjectCategoryID()
        {
            int result = 0;

            cboParentCategory.Items.Clear();
            List<AutoDCR.SWC.Setup.EL.ObjectCategory> objGetObjectCategory = null;
            AutoDCR.SWC.Setup.BLL.ObjectCategory objGetObject = null;
            try
            {
                objGetObject = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                if (PageFrom == enPageFrom.Office)
                {
                    int DeptID = Convert.ToInt32(cboParentDepartment.SelectedValue);
                    //Retrieve Office Category (Class ID = 6; Sub Class ID = 9; TypeID = 8; Sub Type ID = 1)
                    if (DeptID < 0) DeptID = -1;
                    // A negative department value, for example -3, is sent as -1.
                    objGetObjectCategory = objGetObject.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Organization, "", "", DeptID, Enums.enObjectCategory.All);
                }
                else
                    //When page is redirected from location category 
                    //Retrieve Location Category (Class ID = 6; Sub Class ID = 9; TypeID = 8; Sub Type ID = 2)
                    objGetObjectCategory = objGetObject.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Location, "", "", -1, Enums.enObjectCategory.All);
                
                foreach (AutoDCR.SWC.Setup.EL.ObjectCategory objCategory in objGetObjectCategory)
                {
                    cboParentCategory.Items.Add(objCategory.CategoryName);
                    cboParentCategory.Items[result].Value = Convert.ToString(objCategory.CategoryID);
                    result = result + 1;
                }
                cboParentCategory.Items.Insert(0, "---Select Parent Category---");
                cboParentCategory.Items[0].Value = "0";
                // When hidParentCategory matches no item, FindByValue returns null and IndexOf
                // yields -1.
                cboParentCategory.SelectedIndex = cboParentCategory.Items.IndexOf(cboParentCategory.Items.FindByValue(hidParentCategory.Value));

            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objGetObjectCategory = null;
                objGetObject = null;
            }
        }

        /// <summary>
        /// Builds a category record from the form, session and mode, then either creates it
        /// (hidSelectedID "0") or updates the record with that ID. In location mode it first
        /// refuses a parent whose type equals the chosen category type, and it always queues one
        /// alert with the outcome.
        /// </summary>
        private void SaveObjectCategory()
        {
            AutoDCR.SWC.Setup.BLL.ObjectCategory objOfficeCategory;
            AutoDCR.SWC.Setup.EL.ObjectCategory objData;
            string strMessage=string.Empty ;
            try
            {
                objData = new AutoDCR.SWC.Setup.EL.ObjectCategory();
                // Index 0 is the placeholder, so it maps to ParentID 0; any other selection is
                // parsed from its value.
                if (cboParentCategory.SelectedIndex != 0)
                    objData.ParentID = Convert.ToInt32(cboParentCategory.Value);
                else
                    objData.ParentID = 0;

                //Check PageFrom
                if (PageFrom == enPageFrom.Office)
                    objData.DeptID = Convert.ToInt32(cboParentDepartment.SelectedValue);
                else
                    objData.DeptID = 0;

                // Office categories get type NONE; in location mode the selected type value is
                // cast to the enum, so a selected value "2" becomes enObjectCategory value 2.
                objData.CategoryType = PageFrom == enPageFrom.Office ? Enums.enObjectCategory.NONE : (Enums.enObjectCategory)(Convert.ToInt16(cboParentDepartment.SelectedValue));
                // Single quotes are doubled, so "Men's" becomes "Men''s".
                objData.CategoryName = txtCategoryName.Value.Trim().Replace("'", "''");
                //Added for Short Name
                objData.CategoryShortName = txtShortName.Value.Trim().Replace("'", "''");
                objData.Description = txtDescription.Value.Trim().Replace("'", "''");
                objData.OrgID = iOrgID;
                objData.CreatedOn = DateTime.Now;
                objData.CreatedOfficeId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.UserOfficeID));
                // This session-based ClassID is overwritten in both known branches of the switch
                // below, so it survives only when PageFrom matches neither case.
                objData.ClassID = Convert.ToByte(Config.GetSession(Config.enConfigKeys.UserClassID));
                objData.IsMappingAttribute = chkMappingAttribute.Checked;
                
                // Both modes store the same class, subclass and type constants and differ only in
                // SubTypeID, which matches the sub type used when listing parents.
                switch (PageFrom)
                {
                    case enPageFrom.Office:
                         objData.ClassID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity;
                         objData.SubClassID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical;
                         objData.TypeID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document;
                         objData.SubTypeID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Organization;
                         break;

                    case enPageFrom.Location:
                         objData.ClassID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity;
                         objData.SubClassID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical;
                         objData.TypeID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document;
                         objData.SubTypeID = (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Location;
                         break;

                }

                objOfficeCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();

                AutoDCR.SWC.Setup.EL.ObjectCategory  objCategory=new AutoDCR.SWC.Setup.EL.ObjectCategory ();
                
                // hidSelectedID "0" means a new category; any other value is the ID of the
                // category being edited.
                if (hidSelectedID.Value == "0")
                {
                    // The parent is looked up by the selected parent value, so with the
                    // placeholder this looks up ID 0.
                    objCategory = objOfficeCategory.GetObjectCategoryByID(Convert.ToInt64(cboParentCategory.Value));

                    // The type check applies only in location mode (hidCategoryType "1");
                    // GetHashCode of the enum serves as its number. For example, a parent of type
                    // 2 with type 2 selected is rejected and nothing is saved.
                    if (hidCategoryType.Value == "1")
                    {
                        if (objCategory.CategoryType.GetHashCode() == Convert.ToInt32(cboParentDepartment.SelectedValue))
                        {
                            strMessage = "Category Type and Parent Category can not be same.";
                        }else {
                        objOfficeCategory.CreateObjectCategory(objData);
                        strMessage = "Category has been added successfully.";
                        // The success text stays unless the business layer set VErr with a
                        // non-null Description.
                        if (objData.VErr != null)
                            if (objData.VErr.Description != null) strMessage = objData.VErr.Description;
                        }
                     }
                    else
                     {
                        // In office mode the parent lookup above is still made, but its result is
                        // not consulted.
                        objOfficeCategory.CreateObjectCategory(objData);
                        strMessage = "Category has been added successfully.";
                        if (objData.VErr != null)
                            if (objData.VErr.Description != null) strMessage = objData.VErr.Description;
                     }
                    
                       
                }
                else {
                    // The edited category's ID comes from the hidden field; a non-numeric value
                    // throws, and the catch reports it.
                    objData.CategoryID =Convert.ToInt32 ( hidSelectedID.Value);

                    objCategory = objOfficeCategory.GetObjectCategoryByID(Convert.ToInt64(cboParentCategory.Value));
                    if (hidCategoryType.Value == "1")
                    {
                        if (objCategory.CategoryType.GetHashCode() == Convert.ToInt32(cboParentDepartment.SelectedValue))
                        {
                            strMessage = "Category Type and Parent Category can not be same.";
                        }else {
                        //Update Existing Record
                        objOfficeCategory.UpdateObjectCategory(objData);
                        strMessage = "Category has been updated successfully.";
                        if (objData.VErr != null)
                            if (objData.VErr.Description != null) strMessage = objData.VErr.Description;
                        }
                    }
                    else {
                        //Update Existing Record
                        objOfficeCategory.UpdateObjectCategory(objData);
                        strMessage = "Category has been updated successfully.";
                        if (objData.VErr != null)
                            if (objData.VErr.Description != null) strMessage = objData.VErr.Description;
                     }
                }
                // One alert covers every branch, whether success, validation text or the same-type
                // refusal, followed by the client RefreshList call.
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
            }
            catch (Exception ex)
            {
                // On an exception only the error alert is queued, without RefreshList.
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objOfficeCategory = null;
                objData = null;
            }
        }

        /// <summary>
        /// Sets StatusFlag false and hands the raw hidSelectedID text to SetStatus; the message is
        /// a VErr description if one is set, otherwise the success text.
        /// </summary>
        private void SetDeActivate()
        {
            string strMessage=string.Empty;
            AutoDCR.SWC.Setup.BLL.ObjectCategory objCategoryActivate;
            AutoDCR.SWC.Setup.EL.ObjectCategory objRecord;
            bool Result = false;
            
            try
            {
                objRecord = new AutoDCR.SWC.Setup.EL.ObjectCategory();
                objRecord.StatusFlag  = false;
                objCategoryActivate = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                Result = objCategoryActivate.SetStatus(objRecord, hidSelectedID.Value);
                if (objRecord.VErr != null)
                    strMessage = objRecord.VErr.Description;
                else
                    strMessage = "Selected category(s) are deactivated successfully.!";

                
                // The message is embedded in a JavaScript string and shown before RefreshList
                // reloads the client list.
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
              
                
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objCategoryActivate = null;
                objRecord = null;
            }

        }

        /// <summary>
        /// Follows the same steps as SetDeActivate with StatusFlag true and the activation success
        /// text.
        /// </summary>
        private void SetActivate()
        {
            AutoDCR.SWC.Setup.BLL.ObjectCategory objOfficeCategory;
            AutoDCR.SWC.Setup.EL.ObjectCategory objRecord;
            bool result = false;
            string strMessage = string.Empty;
            try
            {
                objRecord = new AutoDCR.SWC.Setup.EL.ObjectCategory();
                objRecord.StatusFlag=true ;
                objOfficeCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                // The status change applies to whatever IDs the hidden field holds; a VErr
                // description takes precedence over the success text below.
                result = objOfficeCategory.SetStatus(objRecord, hidSelectedID.Value);

                if (objRecord.VErr != null)
                    strMessage = objRecord.VErr.Description;
                else
                    strMessage = "Selected category(s) are activated successfully.!";

               
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
               
               
            }
            catch (Exception ex)
            {
                this.TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
             }
            finally
            {
                objOfficeCategory = null;
                objRecord = null;
            }
        }
       
        #endregion
    }

    #endregion
}
