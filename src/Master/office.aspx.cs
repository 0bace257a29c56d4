/*
 * Serves one ASP.NET page for creating and editing either office or location records, chosen by
 * the PageFrom query value. On the first load, BindHeader fixes the mode and stores the group type
 * in ViewState, then fills the department, category, parent category and parent office combos in
 * that chain. Each combo feeds the one after it: category lists depend on the selected department,
 * and parent offices depend on the selected parent category. Later client actions arrive as
 * Telerik AJAX requests carrying a string argument, which is dispatched to refill, save or
 * status-change routines. Results and errors go back as radalert scripts.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace TELRELOR.Admin.Master
{
    public class office : System.Web.UI.Page
    {
        /// <summary>
        /// Server-side handles for the page's markup; hidden fields pass selections and ids between
        /// client script and the AJAX handlers.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected System.Web.UI.WebControls.Label IdType;
        protected System.Web.UI.HtmlControls.HtmlButton btnReset;
        protected System.Web.UI.HtmlControls.HtmlInputText txtName;
        protected System.Web.UI.WebControls.Label lblNameCount;
        protected System.Web.UI.HtmlControls.HtmlInputText txtOfficeCode;
        protected System.Web.UI.WebControls.Label lblOfficeCodeCount;
        protected System.Web.UI.WebControls.Label IdDep;
        protected System.Web.UI.HtmlControls.HtmlSelect cboParentDepartment;
        protected System.Web.UI.HtmlControls.HtmlSelect cboCategory;
        protected System.Web.UI.HtmlControls.HtmlSelect cboParentCategory;
        protected System.Web.UI.WebControls.Label IdParent;
        protected System.Web.UI.HtmlControls.HtmlSelect cboParentOffice;
        protected System.Web.UI.HtmlControls.HtmlButton btnActivate;
        protected System.Web.UI.HtmlControls.HtmlButton btnDeactivate;
        protected System.Web.UI.WebControls.Label lblLocationList;
        protected System.Web.UI.WebControls.HiddenField hidSelectedDeptID;
        protected System.Web.UI.WebControls.HiddenField hidStateID;
        protected System.Web.UI.WebControls.HiddenField hidDistrictID;
        protected System.Web.UI.WebControls.HiddenField hidTalukaID;
        protected System.Web.UI.WebControls.HiddenField hidVillageID;
        protected System.Web.UI.WebControls.HiddenField hidSelectedID;
        protected System.Web.UI.WebControls.HiddenField hidSelectedPOffice;
        protected System.Web.UI.WebControls.HiddenField hidCategoryType;
        protected System.Web.UI.WebControls.HiddenField hidSelectedCategory;
        protected System.Web.UI.WebControls.HiddenField hidPageFrom;
        protected Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected Telerik.Web.UI.RadWindowManager RadWindowManager1;

        /// <summary>
        /// Members take the implicit values Office = 0 and Location = 1, which is how the numeric
        /// PageFrom query value is read.
        /// </summary>
        enum enPageFrom
        {
            Office,
            Location
        }

        /// <summary>
        /// The mode is read once from the query string and then kept in ViewState, so later AJAX
        /// postbacks see the same mode even if the query string changes. With no PageFrom value the
        /// page defaults to Location; "0" gives Office. The key is prefixed with ClientID.
        /// </summary>
        private enPageFrom PageFrom
        {
            get
            {
                if (ViewState[this.ClientID + "-PageFrom"] == null)
                {
                    if (Request.QueryString["PageFrom"] == null)
                        ViewState[this.ClientID + "-PageFrom"] = (int)enPageFrom.Location;
                    else
                        ViewState[this.ClientID + "-PageFrom"] = Convert.ToInt16(Request.QueryString["PageFrom"]);
                }

                // The stored value is an int (or the Int16 from the query), so it goes through
                // Convert.ToInt16 before the cast back to the enum.
                return (enPageFrom)Convert.ToInt16(ViewState[this.ClientID + "-PageFrom"]);
            }
            set { ViewState[this.ClientID + "-PageFrom"] = (int)value; }
        }


        /// <summary>
        /// Starts as NULL until BindHeader sets OFFICE or LOCATION. FillCategory, FillParentOffice
        /// and SaveAll all branch on it, so it must be set before any of them runs.
        /// </summary>
        private AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE GroupType
        {
            get
            {
                if (ViewState[this.ClientID + "-GroupType"] == null)
                    ViewState[this.ClientID + "-GroupType"] = AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.NULL;

                // The setter always stores the enum type itself, which makes this unboxing cast
                // valid.
                return (AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE)ViewState[this.ClientID + "-GroupType"];
            }
            set { ViewState[this.ClientID + "-GroupType"] = value; }
        }

        /// <summary>
        /// Not persisted, so Page_Load must refill it from Session on every request, AJAX postbacks
        /// included, before any handler uses it.
        /// </summary>
        int iOrgID;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Throws if the OrgID session entry is missing, because ToString is called on it
            // directly.
            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
            if (!IsPostBack)
            {
                BindHeader();

                // Convert.ToInt32 turns a missing iID into 0, so FillDetails runs only for an
                // existing record id. It runs after BindHeader because it relies on the combos and
                // GroupType already being set up.
                if (Convert.ToInt32(Request.QueryString["iID"]) > 0)
                    FillDetails(Convert.ToInt32(Request.QueryString["iID"]));

                TelerikAjaxManager1.ResponseScripts.Add("javascript:SetHeightWidth();");
            }
        }

        /// <summary>
        /// The client sends one of these string arguments. An unknown argument matches no case and
        /// the request does nothing on the server.
        /// </summary>
        protected void TelerikAjaxManager1_AjaxRequest(object sender, Telerik.Web.UI.AjaxRequestEventArgs e)
        {
            switch (e.Argument)
            {
                case "cboParentDepartment":
                    FillCategory();
                    break;

                // Loads categories with every type filter at 0, limited only by the selected
                // department. A missing or non-positive department becomes -1. FillParentCategory
                // then rebuilds the parent category list and, through it, the parent office list.
                case "cboCategory":
                    {
                        AutoDCR.SWC.Setup.BLL.ObjectCategory bllObjectCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                        int iParentDeptId = Convert.ToInt32(cboParentDepartment.Value); if (iParentDeptId <= 0) iParentDeptId = -1;
                        List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListObjectCategoryEL = bllObjectCategory.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, 0, 0, 0, 0, "", "", iParentDeptId);
                        FillParentCategory(objListObjectCategoryEL);
                        break;
                    }
                // Does the same work as the "cboCategory" case.
                case "cboCategoryLoc":
                    {
                        AutoDCR.SWC.Setup.BLL.ObjectCategory bllObjectCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                        int iParentDeptId = Convert.ToInt32(cboParentDepartment.Value); if (iParentDeptId <= 0) iParentDeptId = -1;
                        List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListObjectCategoryEL = bllObjectCategory.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, 0, 0, 0, 0, "", "", iParentDeptId);
                        FillParentCategory(objListObjectCategoryEL);
                    }
                    break;

                // A parent category change only rebuilds the parent office list, since that list
                // is filtered by cboParentCategory.Value.
                case "cboParentCategory":
                    FillParentOffice();
                    break;

                case "Loc_FillCat":
                    FillCategory();
                    break;

                case "SaveData":
                    SaveAll();
                    break;

                case "FillParentOffice":
                    FillParentCategoryandLocation();
                    break;

                case "DeActivate":
                    SetDeActivate();
                    break;

                case "Activate":
                    SetActivate();
                    break;
            }
        }


        /// <summary>
        /// Reloads the parent category list with the location-type category filter used by
        /// FillCategory in location mode, then rebuilds parent offices. It ends by locking the
        /// parent category combo.
        /// </summary>
        private void FillParentCategoryandLocation()
        {
            AutoDCR.SWC.Setup.BLL.ObjectCategory bllObjectCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
            try
            {
                //Fill Category
                List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListObjectCategoryEL = bllObjectCategory.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Location, "", "", 0);
                FillParentCategory(objListObjectCategoryEL);

                //Fill Parent Location
                FillParentOffice();

                cboParentCategory.Disabled = true;

            }
            finally
            {
                bllObjectCategory = null;
            }
        }

        /// <summary>
        /// Labels and GroupType are set before FillCategory because FillCategory reads GroupType to
        /// choose its query. In office mode FillDepartment must run first, since the category
        /// filter reads the department combo's value.
        /// </summary>
        private void BindHeader()
        {
            switch (this.PageFrom)
            {
                case enPageFrom.Location:
                    IdType.Text = "Location Details";
                    lblLocationList.Text = "Location List";
                    hidPageFrom.Value = enPageFrom.Location.ToString();

                    GroupType = AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.LOCATION;
                    IdParent.Text = "Parent Location";

                    FillCategory();
                    // Location mode has no department, so the label and combo are hidden and
                    // FillCategory takes the path without a department filter.
                    HideDepartment();
                    break;

                case enPageFrom.Office:
                    IdType.Text = "Office Details";
                    lblLocationList.Text = "Office List";
                    hidPageFrom.Value = enPageFrom.Office.ToString();

                    GroupType = AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE;

                    cboParentCategory.Disabled =true;   //Setting this combo to disabled mode. Parent category and Child category are same in department type.


                    FillDepartment();
                    FillCategory();
                    break;
            }


            // Stores the group type's hash code as text for client script; SaveAll later converts
            // this value to a byte for the record's GroupType.
            hidCategoryType.Value = Convert.ToString(this.GroupType.GetHashCode());
        }

        private void HideDepartment()
        {
            IdDep.Visible = false;
            cboParentDepartment.Visible = false;
        }

        /// <summary>
        /// Fills the department combo. A session department limits the list to that department,
        /// unless the session class id is "5".
        /// </summary>
        private void FillDepartment()
        {
            AutoDCR.SWC.Setup.BLL.Department bllDepartment;
            List<AutoDCR.SWC.Setup.EL.Department> objListDepartmentEL;

            int y = 0;
            string deptId = "";

            // Both session entries are dereferenced with ToString, so a missing clsID, or a
            // missing DepartmentID when clsID is not "5", throws here, outside the try.
            if (Session["clsID"].ToString() != "5") if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString())) deptId = Session["DepartmentID"].ToString();

            cboParentDepartment.Items.Clear();

            try
            {


                bllDepartment = new AutoDCR.SWC.Setup.BLL.Department();
                objListDepartmentEL = bllDepartment.GetDepartments(iOrgID, deptId, "", "", "", "", "", "", "", "DeptName", true, "");

                foreach (AutoDCR.SWC.Setup.EL.Department cd in objListDepartmentEL)
                {
                    // Items.Add appends, so y always points at the item just added and its value
                    // can be set by index.
                    cboParentDepartment.Items.Add(Convert.ToString(cd.DepartmentName));
                    cboParentDepartment.Items[y].Value = Convert.ToString(cd.DepartmentID);
                    y += 1;
                }
                // With no fixed department, a "0" placeholder is put in front. With a fixed
                // department, no placeholder is added and that department is selected.
                if (deptId == "")
                {
                    cboParentDepartment.Items.Insert(0, "---Department---");
                    cboParentDepartment.Items[0].Value = "0";
                }
                else
                {
                    cboParentDepartment.SelectedIndex = cboParentDepartment.Items.IndexOf(cboParentDepartment.Items.FindByValue(deptId));
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported in the browser through radalert with the text from
                // HandleException rather than rethrown, so the page still renders.
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objListDepartmentEL = null;
                bllDepartment = null;
            }
        }

        /// <summary>
        /// Loads one record into the form. The category comes from the record's LocationType. The
        /// parent category starts from the ival query value, but the category's own ParentID
        /// replaces it when that ParentID is positive.
        /// </summary>
        private void FillDetails(int IID)
        {
            AutoDCR.SWC.Setup.BLL.VRecordLocation bllVRecordLocation;
            AutoDCR.SWC.Setup.EL.VRecordLocation objVRecordLocation;
            DataSet dsLoc = null;

            AutoDCR.SWC.Setup.BLL.ObjectCategory bllObjectCategory;
            AutoDCR.SWC.Setup.EL.ObjectCategory objObjectCategory;

            try
            {
                bllVRecordLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objVRecordLocation = new AutoDCR.SWC.Setup.EL.VRecordLocation();
                bllObjectCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                objObjectCategory = new AutoDCR.SWC.Setup.EL.ObjectCategory();
                objVRecordLocation = bllVRecordLocation.GetLocationById(IID, "");

                dsLoc = bllVRecordLocation.GetLocationsOfMappingID(objVRecordLocation.LocationMappingID);
                cboCategory.Value = Convert.ToString(objVRecordLocation.LocationType);
                cboParentCategory.Value = Request.QueryString["ival"];
                objObjectCategory = bllObjectCategory.GetObjectCategoryByID(objVRecordLocation.LocationType);
                if (objObjectCategory.ParentID > 0) cboParentCategory.Value = Convert.ToString(objObjectCategory.ParentID);
                // The parent office list is filtered by the parent category just set, so it must
                // be rebuilt before the record's ParentLocationID can be selected in it.
                FillParentOffice();
                cboParentOffice.Value = Convert.ToString(objVRecordLocation.ParentLocationID);

                txtName.Value = objVRecordLocation.LocationName;

                txtOfficeCode.Value = objVRecordLocation.OfficeCode;
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                bllObjectCategory = null;
                objObjectCategory = null;
                objVRecordLocation = null;
                bllVRecordLocation = null;
            }
        }
        /// <summary>
        /// Rebuilds the category combo and then cascades into the parent category and parent office
        /// lists. Office mode queries Organization categories for the selected department. Location
        /// mode queries Location categories with the document and geographic filters and no
        /// department.
        /// </summary>
        private void FillCategory()
        {
            cboCategory.Items.Clear();

            AutoDCR.SWC.Setup.BLL.ObjectCategory bllObjectCategory;
            List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListObjectCategoryEL;
            int y = 0;

            try
            {
                bllObjectCategory = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                if (this.GroupType.GetHashCode() == AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE.GetHashCode())
                {
                    // A department value of 0 or less, such as the "0" placeholder, is sent as -1.
                    int iParentDeptId = Convert.ToInt32(cboParentDepartment.Value); if (iParentDeptId <= 0) iParentDeptId = -1;
                    objListObjectCategoryEL = bllObjectCategory.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.All, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Both, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Organization, "", "", iParentDeptId);
                }
                else
                    objListObjectCategoryEL = bllObjectCategory.GetObjectCategory(iOrgID, "", "", "", "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Location, "", "", 0);


                bool Flag = false;

                // In office mode only categories whose DeptID text equals the selected department
                // value are listed. For example, department "4" keeps categories with DeptID 4 and
                // drops the rest.
                if (this.GroupType.GetHashCode() == AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE.GetHashCode())
                {
                    foreach (AutoDCR.SWC.Setup.EL.ObjectCategory cd in objListObjectCategoryEL)
                    {
                        if (cboParentDepartment.Value.Equals(Convert.ToString(cd.DeptID)))
                        {
                            cboCategory.Items.Add(cd.CategoryName);
                            cboCategory.Items[y].Value = Convert.ToString(cd.CategoryID);
                            y += 1;
                            // Flag records that at least one category was added; it decides
                            // whether the parent list is built or blanked.
                            Flag = true;
                        }
                    }
                }
                else
                {
                    foreach (AutoDCR.SWC.Setup.EL.ObjectCategory cd in objListObjectCategoryEL)
                    {
                        cboCategory.Items.Add(cd.CategoryName);
                        cboCategory.Items[y].Value = Convert.ToString(cd.CategoryID);
                        y += 1;
                        Flag = true;
                    }
                }
                // The "0" placeholder is inserted after the loop, so it sits at index 0 and the
                // real categories shift down by one.
                cboCategory.Items.Insert(0, "---Select Category---");
                cboCategory.Items[0].Value = "0";

                // Restores a category the client stored in hidSelectedCategory, unless that value
                // is "0".
                if (hidSelectedCategory.Value != "0") cboCategory.SelectedIndex = cboCategory.Items.IndexOf(cboCategory.Items.FindByValue(hidSelectedCategory.Value));

                // The parent list receives the full query result, not only the categories kept by
                // the department filter above.
                if (Flag == true) FillParentCategory(objListObjectCategoryEL);
                else
                {
                    // With no categories the parent combo gets a single "----" entry.
                    // FillParentOffice is not called, so the parent office list is left as it was.
                    cboParentCategory.Items.Clear();
                    cboParentCategory.Items.Insert(0, "----");
                }

            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                bllObjectCategory = null;
                objListObjectCategoryEL = null;
            }
        }

        /// <summary>
        /// Lists every passed category as a possible parent and selects one based on the current
        /// category. If category 7 is selected and its entry has ParentID 3, the parent combo
        /// selects 3; with ParentID 0 it selects 7 itself. If no entry matches, nothing is
        /// selected.
        /// </summary>
        private void FillParentCategory(List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListObjectCategoryEL)
        {
            int i = 0;

            cboParentCategory.Items.Clear();
            i = 0;
            int iSelectedCategoryId = 0;
            // Read before the try, so a non-numeric category value throws to the caller instead of
            // raising the radalert.
            int iSelectedParentId = Convert.ToInt32(cboCategory.Value);

            try
            {
                foreach (AutoDCR.SWC.Setup.EL.ObjectCategory cd in objListObjectCategoryEL)
                {
                    cboParentCategory.Items.Add(cd.CategoryName);
                    cboParentCategory.Items[i].Value = Convert.ToString(cd.CategoryID);

                    if (iSelectedParentId == cd.CategoryID)
                    {
                        iSelectedCategoryId = iSelectedParentId;
                        if (cd.ParentID > 0)
                        {
                            iSelectedCategoryId = cd.ParentID;
                        }
                    }

                    i += 1;
                }

                if (iSelectedCategoryId > 0)
                {
                    cboParentCategory.SelectedIndex = cboParentCategory.Items.IndexOf(cboParentCategory.Items.FindByValue(iSelectedCategoryId.ToString()));
                }

                // Parent offices depend on the parent category just selected, so they are rebuilt
                // last.
                FillParentOffice();
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
        }

        /// <summary>
        /// Lists the locations of the current group type under the selected parent category. A "0"
        /// placeholder goes first, and the selection kept in hidSelectedPOffice is restored when it
        /// is not "0".
        /// </summary>
        private void FillParentOffice()
        {
            cboParentOffice.Items.Clear();

            AutoDCR.SWC.Setup.BLL.VRecordLocation bllVRecordLocation;
            List<AutoDCR.SWC.Setup.EL.VRecordLocation> objListVRecordLocationEL;
            int y = 0;

            try
            {
                bllVRecordLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objListVRecordLocationEL = new List<AutoDCR.SWC.Setup.EL.VRecordLocation>();
                // Only the GROUP_TYPE argument differs between the two queries; both filter on
                // cboParentCategory.Value and sort by location type.
                if (this.GroupType.GetHashCode() == AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE.GetHashCode())
                    objListVRecordLocationEL = bllVRecordLocation.GetLocations(iOrgID, "", cboParentCategory.Value, AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.OFFICE, "", "", false, "", "", "Loc.LocationType", true, "", false, "", -1, 0);
                else
                    objListVRecordLocationEL = bllVRecordLocation.GetLocations(iOrgID, "", cboParentCategory.Value, AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.LOCATION, "", "", false, "", "", "Loc.LocationType", true, "", false, "", -1, 0);

                foreach (AutoDCR.SWC.Setup.EL.VRecordLocation cd in objListVRecordLocationEL)
                {
                            cboParentOffice.Items.Add(Convert.ToString(cd.LocationName));
                            cboParentOffice.Items[y].Value = Convert.ToString(cd.LocationID);
                            y += 1;
                }

                cboParentOffice.Items.Insert(0, "---Select---");
                cboParentOffice.Items[0].Value = "0";

                if (hidSelectedPOffice.Value != "0")
                {
                    cboParentOffice.Value = hidSelectedPOffice.Value;
                }
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                bllVRecordLocation = null;
                objListVRecordLocationEL = null;
            }
        }

        /// <summary>
        /// Saves the form. The record is loaded by hidSelectedID, filled from the controls, and
        /// then updated when it already has a LocationID or created otherwise. The client gets a
        /// message and a RefreshList call.
        /// </summary>
        private void SaveAll()
        {
            AutoDCR.SWC.Setup.BLL.VRecordLocation bllVRecordLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
            AutoDCR.SWC.Setup.EL.VRecordLocation objVRecordLocation = null;

            // The four geographic hidden fields are reset to "0," before GetLocationMappingID
            // reads them, so the mapping id is always built from these zero lists plus the literal
            // "0," arguments.
            hidStateID.Value = "0,";
            hidDistrictID.Value = "0,";
            hidTalukaID.Value = "0,";
            hidVillageID.Value = "0,";

            string strExists = null;
            string strCreateMessage = null;
            try
            {
                bllVRecordLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objVRecordLocation = null;
                // Convert.ToInt32 throws on an empty hidSelectedID, which is caught below and
                // shown as an error.
                objVRecordLocation = bllVRecordLocation.GetLocationById(Convert.ToInt32(hidSelectedID.Value), "");
                objVRecordLocation.LocationName = txtName.Value.Trim(' ');

                // The parent is left unchanged when no parent office value is posted.
                if (!string.IsNullOrEmpty(cboParentOffice.Value.Trim(' ')))
                    objVRecordLocation.ParentLocationID = Convert.ToInt32(cboParentOffice.Value);

                objVRecordLocation.OfficeCode = txtOfficeCode.Value;
                objVRecordLocation.ModifiedOn = DateTime.Now;
                objVRecordLocation.LocationMappingID = bllVRecordLocation.GetLocationMappingID(hidStateID.Value, hidDistrictID.Value, hidTalukaID.Value, "0,", hidVillageID.Value, "0,", "0,", "0,", "0,", "","", "");
                objVRecordLocation.LocationType = Convert.ToByte(cboCategory.Value);
                objVRecordLocation.GroupType = Convert.ToByte(hidCategoryType.Value);
                objVRecordLocation.OrgID = iOrgID;
                objVRecordLocation.CreatedOfficeId = Convert.ToInt32(AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.LoginOfficeID));
                // New is the default; it is replaced by Update below when the loaded record
                // already has an id.
                objVRecordLocation.Status = (byte)AutoDCR.SWC.Setup.EL.VRecordLocation.RECORD_STATUS.New;

                // An empty department value is stored as 0.
                if (cboParentDepartment.Value != "")
                    objVRecordLocation.DeptID = Convert.ToInt32(cboParentDepartment.Value);
                else
                    objVRecordLocation.DeptID = 0;



                if (objVRecordLocation.LocationID > 0)
                {
                    objVRecordLocation.Status = (byte)AutoDCR.SWC.Setup.EL.VRecordLocation.RECORD_STATUS.Update;
                    bllVRecordLocation.UpdateLocation(objVRecordLocation);
                    // The "Office" wording is used when the group type's hash code text is "1";
                    // any other value gives the "Location" wording.
                    if (Convert.ToString(this.GroupType.GetHashCode()).Equals("1"))
                        strCreateMessage = "Office has been Updated.";
                    else
                        strCreateMessage = " Location has been Updated.";
                }
                else
                {
                    objVRecordLocation.CreatedOn = DateTime.Now;
                    bllVRecordLocation.CreateLocation(objVRecordLocation);
                    if (Convert.ToString(this.GroupType.GetHashCode()).Equals("1"))
                        strCreateMessage = " Office has been Created."; else strCreateMessage = " Location has been Created.";
                }

                // A non-null VErr after the create or update call replaces the success message
                // with its Description; strExists acts only as the trigger for that.
                if (objVRecordLocation.VErr != null)
                    strExists = strExists + objVRecordLocation.LocationName + ",";

                if (!string.IsNullOrEmpty(strExists))
                    strCreateMessage = objVRecordLocation.VErr.Description;


                // Rebuilt so a record just created or renamed shows up as a parent option without
                // a full reload.
                FillParentOffice();
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + strCreateMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                bllVRecordLocation = null;
                objVRecordLocation = null;
            }
        }


        /// <summary>
        /// Sends an entity with StatusFlag false to SetStatus together with the id list in
        /// hidSelectedDeptID. The returned bool chooses the success or "Constraints check" message,
        /// and RefreshList runs in both cases.
        /// </summary>
        private void SetDeActivate()
        {
            AutoDCR.SWC.Setup.BLL.VRecordLocation bllSetupLocation;
            AutoDCR.SWC.Setup.EL.VRecordLocation objVRecordLocationEL;
            string StrMessage = string.Empty;
            bool Flag = false;

            try
            {

                bllSetupLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objVRecordLocationEL = null;
                objVRecordLocationEL = new AutoDCR.SWC.Setup.EL.VRecordLocation();
                objVRecordLocationEL.StatusFlag = false;
                bllSetupLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                Flag = bllSetupLocation.SetStatus(objVRecordLocationEL, hidSelectedDeptID.Value);

                if (Flag)
                    StrMessage = "Selected department(s) are deactivated successfully.!";
                else
                {
                    StrMessage = "Constraints check ";
                }
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + StrMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                objVRecordLocationEL = null;
                bllSetupLocation = null;
            }
        }

        /// <summary>
        /// Mirrors SetDeActivate with StatusFlag true, using the same id source, messages and
        /// refresh.
        /// </summary>
        private void SetActivate()
        {
            AutoDCR.SWC.Setup.BLL.VRecordLocation bllSetupLocation;
            AutoDCR.SWC.Setup.EL.VRecordLocation objVRecordLocationEL;
            string StrMessage = string.Empty;
            bool Flag = false;

            try
            {

                bllSetupLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objVRecordLocationEL = null;
                objVRecordLocationEL = new AutoDCR.SWC.Setup.EL.VRecordLocation();
                objVRecordLocationEL.StatusFlag = true;
                bllSetupLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                Flag = bllSetupLocation.SetStatus(objVRecordLocationEL, hidSelectedDeptID.Value);

                if (Flag)
                    StrMessage = "Selected department(s) are activated successfully.!";
                else
                {
                    StrMessage = "Constraints check ";
                }
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + StrMessage + "\", 330, 100, \"Message\", null, null); RefreshList();");
            }
            catch (Exception ex)
            {
                TelerikAjaxManager1.ResponseScripts.Add("Javascript:radalert(\"" + AutoDCR.SWC.Global.HandleException.ShowException(ex, "") + "\", 330, 100, \"Error Message\", null, null);");
            }
            finally
            {
                bllSetupLocation = null;
                objVRecordLocationEL = null;
            }
        }
    }
}
