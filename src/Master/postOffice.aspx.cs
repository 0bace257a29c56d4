/*
 * Code-behind for a page that edits posts. On first load it fills an office-category dropdown and
 * two hidden pipe-delimited department lists. After that, AJAX requests from the client drive a
 * cascade: a chosen category fills the offices, and a chosen office fills the designations. The
 * same requests also save and delete posts. The organisation id is read from session into iOrgID
 * on every request and scopes the lookups and any new post, while saving combines post rows from
 * an XML grid in a hidden field with the currently selected office and designation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Collections.Generic;
using Telerik.Web.UI;

using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.BLL;

namespace TELRELOR.Admin.Master
{
    public partial class postOffice : System.Web.UI.Page
    {
        /// <summary>
        /// Organisation id copied from session at the start of every Page_Load, AJAX postbacks
        /// included, so the fill and save methods that run later in the same request can use it.
        /// </summary>
        int iOrgID;

        #region Properties

        /// <summary>
        /// Designation id from the query string; a missing or empty value gives 0, while a
        /// non-numeric value makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int iDesignationId
        {
            get
            {
                if (Request.QueryString["iDesignationId"] == null | String.IsNullOrEmpty(Request.QueryString["iDesignationId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iDesignationId"]);
                }
            }
        }

        #endregion

        #region Controls Event

        protected void Page_Load(object sender, EventArgs e)
        {

            // Session must hold OrgID; a missing entry throws on ToString before anything else
            // runs.
            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
            if (!IsPostBack)
            {
                // Unless the session class id is "5", the department comes from the configured
                // session value; with "5" the hidden field is left empty, which makes fillCategory
                // query with department -1.
                if (Session["clsID"].ToString() != "5")
                    hidDeptID.Value = Convert.ToString(Config.GetSession(Config.enConfigKeys.DepartmentID));
                else
                    hidDeptID.Value = "";
                // hidDeptID must be set before this call because fillCategory reads it to limit
                // the categories.
                fillCategory();
                fillDepartment();
            }
        }

        #endregion

        #region Ajax Functions

        protected void TelerikAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string[] arguments = null;
            // Arguments arrive as '$'-separated text and only the first token picks the action, so
            // "cboOffice$12" runs fillDesignation and the rest is ignored.
            arguments = (e.Argument).Split('$');
            switch (arguments[0])
            {
                case "cboOfficeCategory":
                    fillOffice();
                    break;
                case "cboOffice":
                    fillDesignation();
                    break;
                case "SaveAll":
                    SaveAll();
                    break;
                case "Delete":
                    Delete();
                    break;
                default:
                    break;
            }
            // Added after the switch, so the client refresh script is sent for every argument,
            // unknown ones included.
            TelerikAjaxManager1.ResponseScripts.Add("Javascripts:RefreshList()");
        }

        #endregion

        #region Fill Functions

        private void fillCategory()
        {
            // -1 is passed when no department applies: for class id "5" or when the hidden field
            // is empty.
            int deptid = -1;
            if (Session["clsID"].ToString() != "5")
                if (!string.IsNullOrEmpty(hidDeptID.Value))
                    deptid = Convert.ToInt32(hidDeptID.Value);
            cboOfficeCategory.Items.Clear();

            int i = 0;
            List<AutoDCR.SWC.Setup.EL.ObjectCategory> objCategory;
            AutoDCR.SWC.Setup.BLL.ObjectCategory objCategory1 = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
            objCategory = objCategory1.GetObjectCategory(iOrgID, "", "", "",
                                                                         "", "ObjCat.CategoryID", true, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.OBJECT_TYPE.Entity, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_FORMAT.Local_Operational_GeoGraphical, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.SHOW_IN.Document, (byte)AutoDCR.SWC.Setup.EL.ObjectCategory.CATEGORY_TYPE.Organization, "", "", deptid, AutoDCR.SWC.Global.Enums.enObjectCategory.None);
            foreach (AutoDCR.SWC.Setup.EL.ObjectCategory objArea in objCategory)
            {
                cboOfficeCategory.Items.Add(objArea.CategoryName);
                // The list was cleared above, so the running index i points at the item just
                // added.
                cboOfficeCategory.Items[i].Value = Convert.ToString(objArea.CategoryID);
                i++;
            }
            // The placeholder goes in after the loop at index 0 with value "0", shifting the
            // loaded categories down by one; leaving it selected makes fillOffice query with
            // category "0".
            cboOfficeCategory.Items.Insert(0, "---Category---");
            cboOfficeCategory.Items[0].Value = "0";

        }

        private void fillDepartment()
        {
            // An empty string means no department filter; a class id other than "5" with a
            // non-empty session DepartmentID narrows the list to that department.
            string DeptID = "";
            if (Session["clsID"].ToString() != "5")
                if (!string.IsNullOrEmpty(Session["DepartmentID"].ToString()))
                    DeptID = Session["DepartmentID"].ToString();

            string strVal = null;
            string strKey = null;

            int i = 0;
            List<AutoDCR.SWC.Setup.EL.Department> objDept;
            AutoDCR.SWC.Setup.BLL.Department obj = new AutoDCR.SWC.Setup.BLL.Department();
            objDept = obj.GetDepartments(iOrgID, DeptID, "",
                                               "", "", "", "", "", "", "DeptName", true, "");
            foreach (AutoDCR.SWC.Setup.EL.Department objArea in objDept)
            {
                // Each entry is prefixed with '|', so departments Sales(3) and Stores(7) give
                // "|Sales|Stores" and "|3|7", with names and keys lining up by position; with no
                // departments both strings stay null.
                strVal = strVal + "|" + Convert.ToString(objArea.DepartmentName);
                strKey = strKey + "|" + Convert.ToString(objArea.DepartmentID);
                i++;
            }
            hdnUseEnums.Value = strVal;
            hdnUseEnumKeys.Value = strKey;
        }

        private void fillOffice()
        {
            // Designations depend on the selected office, so they are cleared together with the
            // office list.
            cboOffice.Items.Clear();
            cboDesignation.Items.Clear();
            int i = 0;
            AutoDCR.SWC.Setup.BLL.VRecordLocation objPostArea = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
            List<AutoDCR.SWC.Setup.EL.VRecordLocation> objListVRecordLocationEL = new List<AutoDCR.SWC.Setup.EL.VRecordLocation>();
            // Locations are looked up by the category chosen in cboOfficeCategory and ordered by
            // location type.
            objListVRecordLocationEL = objPostArea.GetLocations(iOrgID,
                "", cboOfficeCategory.Value, AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.Organisation,
                "", "", false, "", "",
                "Loc.LocationType ", true, "", false, "", -1, AutoDCR.SWC.Global.Enums.enObjectCategory.None);
            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objArea in objListVRecordLocationEL)
            {
                cboOffice.Items.Add(Convert.ToString(objArea.LocationName));
                cboOffice.Items[i].Value = Convert.ToString(objArea.LocationID);
                i++;
            }
            cboOffice.Items.Insert(0, "---Office---");
            cboOffice.Items[0].Value = "0";
            // The same location list is also written as pipe-delimited text into hidden fields.
            fillTGidOffice(objListVRecordLocationEL);
        }
        /// <summary>
        /// Uses the same "|name" / "|id" encoding as fillDepartment, e.g. offices A(10) and B(11)
        /// give "|A|B" and "|10|11".
        /// </summary>
        private void fillTGidOffice(List<AutoDCR.SWC.Setup.EL.VRecordLocation> objListVRecordLocationEL)
        {

            string strVal = null;
            string strKey = null;
            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objArea in objListVRecordLocationEL)
            {
                strVal = strVal + "|" + Convert.ToString(objArea.LocationName);
                strKey = strKey + "|" + Convert.ToString(objArea.LocationID);
            }
            hdnUseOfficeEnums.Value = strVal;
            hdnUseOfficeEnumKeys.Value = strKey;
        }
        private void fillDesignation()
        {
            cboDesignation.Items.Clear();
            int i = 0;

            AutoDCR.SWC.Setup.BLL.Office_SanctionPosts objDesign = new AutoDCR.SWC.Setup.BLL.Office_SanctionPosts();
            List<AutoDCR.SWC.Setup.EL.Office_SanctionPosts> objListODEL = null;
            // Sanction posts of the selected office supply the designation choices.
            objListODEL = objDesign.GetOfficeSanctionPosts(iOrgID, "", cboOffice.Value, "",
                    "", "OS.OfficeId", true, "", false, -1);

            foreach (AutoDCR.SWC.Setup.EL.Office_SanctionPosts objArea in objListODEL)
            {
                cboDesignation.Items.Add(objArea.DesignationName);
                cboDesignation.Items[i].Value = Convert.ToString(objArea.DesignationId);
                i++;
            }
            cboDesignation.Items.Insert(0, "---Designation---");
            cboDesignation.Items[0].Value = "0";
        }

        #endregion

        #region Action Functions

        private void SaveAll()
        {
            string Message = "";
            AutoDCR.SWC.Setup.BLL.MstPost objMstPost = new AutoDCR.SWC.Setup.BLL.MstPost();
            AutoDCR.SWC.Setup.EL.MstPost objMstPostEL = null;
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the decoded markup are not
            // fetched while loading.
            xmldoc.XmlResolver = null;
            string[] sPostArrray;
            // The grid XML is kept HTML-encoded in the hidden field, so it is decoded before
            // parsing.
            xmldoc.LoadXml(System.Web.HttpUtility.HtmlDecode(hdnGridXML.Value));
            XmlNodeList xmlnodelist = xmldoc.GetElementsByTagName("B");
            // Only the first element named B is used, and its child elements are the post rows; if
            // no B element exists the indexer yields null and the loop throws.
            foreach (XmlElement node in xmlnodelist[0])
            {
                // Each row needs a numeric ID attribute; the stored post is loaded by it and the
                // fields below are overwritten, so anything not set here keeps what GetmyDetails
                // returned.
                objMstPostEL = objMstPost.GetmyDetails(Convert.ToInt64(node.GetAttribute("ID")));

                objMstPostEL.PostName = node.GetAttribute("PNAME");
                objMstPostEL.PostShortName = node.GetAttribute("SNAME");
                // All rows in one save get the same office and designation from the dropdowns, not
                // from the XML.
                objMstPostEL.OfficeId = Convert.ToInt32(cboOffice.Value);
                objMstPostEL.DesignationId = Convert.ToInt32(cboDesignation.Value);
                objMstPostEL.ModifiedOn = System.DateTime.Now;
                objMstPostEL.FormationDate = System.DateTime.Now;
                objMstPostEL.OrderDate = System.DateTime.Now;
                // The branch goes by the ID on the loaded object: a positive ID marks the post
                // Modified, otherwise it gets a creation time, New status and the current
                // organisation.
                if (objMstPostEL.ID > 0)
                {
                    objMstPostEL.Status = Convert.ToByte(AutoDCR.SWC.Setup.EL.MstPost.STATUS_TYPE.Modified);
                }
                else
                {
                    objMstPostEL.CreatedOn = System.DateTime.Now;
                    objMstPostEL.Status = Convert.ToByte(AutoDCR.SWC.Setup.EL.MstPost.STATUS_TYPE.New);
                    objMstPostEL.OrgID = iOrgID;
                }

                AutoDCR.SWC.Setup.EL.MstPostDepartment objMstPostDept = null;
                // DEPT holds ';'-separated department ids with empty entries dropped, so "3;;7;"
                // yields departments 3 and 7, each appended to the post as a MstPostDepartment.
                sPostArrray = (node.GetAttribute("DEPT").Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                for (int j = 0; j < sPostArrray.Length; j++)
                {
                    objMstPostDept = new AutoDCR.SWC.Setup.EL.MstPostDepartment();
                    objMstPostDept.DeptID = Convert.ToInt32(sPostArrray[j]);
                    objMstPostEL.objPostDept.Add(objMstPostDept);
                    objMstPostDept = null;
                }

                AutoDCR.SWC.Setup.EL.MstPostArea objPostArea = null;
                // OFC uses the same ';' format for location ids, each appended as a MstPostArea.
                sPostArrray = (node.GetAttribute("OFC").Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                for (int j = 0; j < sPostArrray.Length; j++)
                {
                    objPostArea = new AutoDCR.SWC.Setup.EL.MstPostArea();
                    objPostArea.LocationID = Convert.ToInt32(sPostArrray[j]);
                    objMstPostEL.objPostArea.Add(objPostArea);
                    objPostArea = null;
                }

                // Rows are saved one at a time; the success message is queued only after the loop
                // finishes without an exception.
                objMstPost.save(objMstPostEL);
            }
            Message = "Post Details Saved";
            TelerikAjaxManager1.ResponseScripts.Add("Javascripts:clkMessage('" + Message + "')");
        }
        private void Delete()
        {
            string Message = "";
            bool bValid = false;
            AutoDCR.SWC.Setup.BLL.MstPost objMstPost = new AutoDCR.SWC.Setup.BLL.MstPost();
            // hidIDToDel must hold a numeric post id; a false result from DeletePost is reported
            // to the user as a reference held by an employee.
            bValid = objMstPost.DeletePost(Convert.ToInt32(hidIDToDel.Value));
            if (bValid)
                Message = "Post has been deleted.";
            else
                Message = "Cannot delete this post. There is a reference with Employee.";

            TelerikAjaxManager1.ResponseScripts.Add("Javascripts:clkMessage('" + Message + "')");
        }
        #endregion

    }
}
