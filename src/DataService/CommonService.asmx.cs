using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Web.Services;
using System.ComponentModel;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.EL;
using AutoDCR.SWC.BLL;
using System.Web.Script.Serialization;
using Npgsql;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.DataService
{
    using Global = AutoDCR.SWC.Global;
    /// <summary>
    /// ScriptService lets client script call these WebMethods. A method that reads Session["OrgID"]
    /// also needs EnableSession = true on its WebMethod attribute. Without it the request has no
    /// session, and the lookup fails before any data is read.
    /// </summary>
    [WebService(Namespace = "TreeGrid")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class CommonService : System.Web.Services.WebService
    {
        private bool falseValue;

        public bool False
        {
            get { return falseValue; }
            set { falseValue = value; }
        }

        /// <summary>
        /// Returns a fixed grid string: a Cfg carrying the same Code value that GetTGKey writes, an
        /// IO element whose Result is 0, and an empty B. The catch blocks of the grid methods
        /// return it, so the client still receives well-formed grid XML, just with no rows.
        /// </summary>
        public static string GetTGBlank()
        {
            return "<Grid><Cfg Code=\"STGESOETKLDBQC\"/><IO Result=\"0\"/><Body><B></B></Body></Grid>";
        }

        public static XmlDocument CreateXML(ref XmlElement B)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, Cfg;
            try
            {
                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Cfg = XmlDocument.CreateElement("Cfg");
                Cfg.SetAttribute("Code", "STGESOETKLDBQC");
                Grid.AppendChild(Cfg);
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                B = XmlDocument.CreateElement("B");
                Body.AppendChild(B);

                return XmlDocument;
            }
            finally
            {
                Cfg = null;
                Grid = null;
                Body = null;
            }
        }

        #region Organization

        [WebMethod(EnableSession = true)]
        public string getDepartmentList(string sParentID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);
            int iCont = 0;

            List<AutoDCR.SWC.Setup.EL.Department> CR;
            AutoDCR.SWC.Setup.BLL.Department oDepartment = new AutoDCR.SWC.Setup.BLL.Department();
            // Session["OrgID"] must hold a numeric value. A missing entry fails on ToString and a
            // non-numeric one fails in Convert.ToInt32. This method has no catch, so either
            // failure reaches the caller as a service error rather than an empty grid.
            CR = oDepartment.GetDepartments(Convert.ToInt32(Session["OrgID"].ToString()), "", "", "", "", "", "", sParentID == "0" ? "" : sParentID, "", "DeptName", true, "");

            XmlElement I;
            string pName = "";
            foreach (AutoDCR.SWC.Setup.EL.Department objDepartment in CR)
            {
                I = XmlDocument.CreateElement("I");
                I.SetAttribute("SNO", Convert.ToString(iCont + 1));
                I.SetAttribute("ID", Convert.ToString(objDepartment.DepartmentID));
                I.SetAttribute("Name", Convert.ToString(objDepartment.DepartmentName));
                I.SetAttribute("ShortName", Convert.ToString(objDepartment.DepartmentShortName));
                I.SetAttribute("Code", Convert.ToString(objDepartment.DepartmentCode));
                I.SetAttribute("PID", Convert.ToString(objDepartment.ParentID));

                I.SetAttribute("StatusFlag", Convert.ToString(objDepartment.StatusFlag));
                I.SetAttribute("OrgID", Convert.ToString(objDepartment.OrgID));

                // Inactive departments get Def="DeAct", so the grid applies that row definition;
                // active ones set no Def and keep the grid default. Setting IsCheckedCanEdit to 0
                // makes the checkbox cell of an OrgID -1 row non-editable.
                if (objDepartment.StatusFlag == false) { I.SetAttribute("Def", "DeAct"); }
                if (Convert.ToString(objDepartment.OrgID) == "-1") I.SetAttribute("IsCheckedCanEdit", "0");

                I.SetAttribute("TempPID", Convert.ToString(-1));
                // PNAME shows the parent department's name, or the fixed label "Parent Department"
                // when ParentID is zero or negative. TempPID is set to -1 on the line above, so
                // the NameClass test that follows always picks TGridColumn.
                pName = objDepartment.ParentName;
                if (objDepartment.ParentID <= 0) { pName = "Parent Department"; }
                if (I.GetAttribute("TempPID") == "-1") { I.SetAttribute("NameClass", "TGridColumn"); } else { I.SetAttribute("NameClass", ""); }
                I.SetAttribute("PNAME", pName);

                I.SetAttribute("Update", "Update");
                B.AppendChild(I);
                iCont++;
            }

            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Builds a two-level designation view. Roots, meaning rows whose ParentID is zero or
        /// negative, are grouped under a spanned header row per department name. Each root's
        /// descendants are then nested beneath it by RecursiveHirarchy. The list arrives ordered by
        /// option level, not by department, so grouping depends on consecutive roots sharing the
        /// same DeptName.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getDesignationList(string sDeptID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);

            // A blank or "0" department id becomes -1 before it reaches the list call. Any other
            // text must parse as an int, or the Convert.ToInt32 in the call below throws.
            if (sDeptID.Trim() == "" || sDeptID.Trim() == "0")
            {
                sDeptID = "-1";
            }

            List<AutoDCR.SWC.Setup.EL.Designation> CR;
            XmlElement I, iDept;
            AutoDCR.SWC.Setup.BLL.Designation oDesignation = new AutoDCR.SWC.Setup.BLL.Designation();
            CR = oDesignation.GetList(Convert.ToInt32(Session["OrgID"].ToString()), "", "", "", "", "", "", "", "", "", "DesOPT.OptLevel", true, 0, Convert.ToInt32(sDeptID));
            // This placeholder header never reaches the output. A header is appended only for a
            // root with a non-empty DeptName. deptID starts empty, so the first such root always
            // fails the name test below and replaces the placeholder with a fresh header first.
            iDept = XmlDocument.CreateElement("I");

            string pName = "";
            string deptID = "";

            int status;
            foreach (AutoDCR.SWC.Setup.EL.Designation objDesignation in CR)
            {
                status = 0;
                // Only roots are handled in this loop; child rows are skipped here and reached
                // through RecursiveHirarchy from their root. A row whose parent id matches no row
                // in CR is therefore not shown at all.
                if (objDesignation.ParentID <= 0)
                {

                    I = XmlDocument.CreateElement("I");
                    // A new header row is made only when this root's DeptName differs from the
                    // previous root's. Example: roots A(Works), B(Works), C(Roads), D(Works) in
                    // that order give headers Works, Roads and a second Works. A and B share the
                    // first header, so the same department is not merged across a gap.
                    if (!deptID.Equals(Convert.ToString(objDesignation.DeptName)))
                    {
                        iDept = XmlDocument.CreateElement("I");
                        iDept.SetAttribute("Name", Convert.ToString(objDesignation.DeptName));
                    }

                    if (Convert.ToString(objDesignation.DeptName).Equals(""))
                    {
                        I.SetAttribute("DeptName", null); //For blank values
                    }
                    else
                    {
                        status = 1;
                        I.SetAttribute("DeptName", Convert.ToString(objDesignation.DeptName));
                    }

                    // Header styling: Spanned with NameSpan 6 lets the department name cell span
                    // six columns on a shaded background, and the header's checkbox is made
                    // non-editable. An empty DeptName skips this styling, but status then stays 0
                    // and the header is not used for that root.
                    if (objDesignation.DeptName != "")
                    {
                        iDept.SetAttribute("Spanned", "1");
                        iDept.SetAttribute("NameSpan", "6");
                        iDept.SetAttribute("Background", "#DCDCC8");
                        iDept.SetAttribute("IsCheckedCanEdit", "0");
                    }

                    // PNAME is written here and again after the parent-name logic below, so the
                    // grid receives the later value: the parent designation name or "Parent
                    // Designation".
                    I.SetAttribute("PNAME", "1");
                    I.SetAttribute("ID", Convert.ToString(objDesignation.DesignationID));
                    I.SetAttribute("Name", Convert.ToString(objDesignation.DesignationName));
                    I.SetAttribute("ShortName", Convert.ToString(objDesignation.DesignationShortName));
                    I.SetAttribute("PID", Convert.ToString(objDesignation.ParentID));
                    I.SetAttribute("DeptID", Convert.ToString(objDesignation.DeptID));
                    I.SetAttribute("StatusFlag", Convert.ToString(objDesignation.StatusFlag));
                    I.SetAttribute("OrgID", Convert.ToString(objDesignation.OrgID));
                    I.SetAttribute("SysCode", Convert.ToString(objDesignation.SysCode));

                    if (objDesignation.StatusFlag == false) I.SetAttribute("Def", "DeAct");
                    else I.SetAttribute("Def", "Act");

                    I.SetAttribute("TempPID", Convert.ToString(-1));
                    pName = objDesignation.pDesgName;
                    if (objDesignation.ParentID <= 0) pName = "Parent Designation";
                    if (I.GetAttribute("TempPID") == "-1") I.SetAttribute("NameClass", "TGridColumn"); else I.SetAttribute("NameClass", "");
                    I.SetAttribute("PNAME", pName);

                    I.SetAttribute("Update", "Update");
                    if (Convert.ToString(objDesignation.OrgID) == "-1") I.SetAttribute("IsCheckedCanEdit", "0"); //Hide the checkboxes for default values

                    // status 0 means the root had no department name and is placed directly under
                    // B; status 1 puts it inside the current header. If the header is already in
                    // B, AppendChild moves it to the end of B's children. Consecutive roots
                    // sharing that header have nothing appended between them, so its position does
                    // not change.
                    if (status == 0)
                    {
                        B.AppendChild(I);
                        RecursiveHirarchy(objDesignation.DesignationID, CR, I, XmlDocument);
                    }
                    else
                    {
                        B.AppendChild(iDept);
                        iDept.AppendChild(I);
                        RecursiveHirarchy(objDesignation.DesignationID, CR, I, XmlDocument);
                    }
                    // deptID holds the department name, not an id, and it is updated only for
                    // roots. It drives the header-change test above, so an empty-name root in
                    // between forces a new header for the next named root.
                    deptID = Convert.ToString(objDesignation.DeptName);
                }
            }
            return XmlDocument.InnerXml;
        }

        private void RecursiveHirarchy(int p, List<AutoDCR.SWC.Setup.EL.Designation> objListDesignationEL, XmlElement parent, XmlDocument resourceXml)
        {
            string pName;
            XmlElement child;
            foreach (AutoDCR.SWC.Setup.EL.Designation pl in objListDesignationEL)
            {
                pName = "";
                if (pl.ParentID == p)
                {
                    child = resourceXml.CreateElement("I");
                    child.SetAttribute("ID", Convert.ToString(pl.DesignationID));
                    child.SetAttribute("Name", Convert.ToString(pl.DesignationName));
                    child.SetAttribute("ShortName", Convert.ToString(pl.DesignationShortName));
                    child.SetAttribute("PID", Convert.ToString(pl.ParentID));
                    child.SetAttribute("DeptID", Convert.ToString(pl.DeptID));
                    child.SetAttribute("DeptName", Convert.ToString(pl.DeptName));
                    child.SetAttribute("StatusFlag", Convert.ToString(pl.StatusFlag));
                    child.SetAttribute("OrgID", Convert.ToString(pl.OrgID));
                    child.SetAttribute("SysCode", Convert.ToString(pl.SysCode));

                    if (pl.StatusFlag == false) { child.SetAttribute("Def", "DeAct"); }
                    else { child.SetAttribute("Def", "Act"); }
                    child.SetAttribute("TempPID", Convert.ToString(-1));

                    pName = pl.pDesgName;
                    if (pl.ParentID <= 0) { pName = "Parent Designation"; }
                    if (child.GetAttribute("TempPID") == "-1") { child.SetAttribute("NameClass", "TGridColumn"); }
                    else { child.SetAttribute("NameClass", ""); }
                    if (Convert.ToString(pl.OrgID) == "-1") child.SetAttribute("IsCheckedCanEdit", "0"); //Hide the checkboxes for default values
                    child.SetAttribute("PNAME", pName);

                    child.SetAttribute("Update", "Update");

                    parent.AppendChild(child);
                    RecursiveHirarchy(pl.DesignationID, objListDesignationEL, child, resourceXml);
                }
            }
        }

        /// <summary>
        /// Applies the same header-and-subtree layout as getDesignationList to object categories.
        /// Roots need ParentID exactly 0, headers use the CATE column with CATESpan 2, and subtrees
        /// come from RecursiveHirarchyOC. piObjectCategory 0 passes 1 in the eleventh argument of
        /// GetObjectCategory, and any other value passes 2. All the other arguments are identical
        /// in both calls.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getOfficeCategory(string sDeptID, short piObjectCategory)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);

            // Same normalisation as getDesignationList: a blank or "0" department id becomes -1,
            // and other text must be numeric.
            if (sDeptID.Trim() == "" || sDeptID.Trim() == "0")
            {
                sDeptID = "-1";
            }

            int iCont = 0;
            List<AutoDCR.SWC.Setup.EL.ObjectCategory> CR;
            AutoDCR.SWC.Setup.BLL.ObjectCategory oCOF = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
            if (piObjectCategory == 0)
                CR = oCOF.GetObjectCategory(Convert.ToInt32(Session["OrgID"].ToString()), "", "", "", "", "DeptID", true, 6, 9, 8, 1, "", "", Convert.ToInt32(sDeptID), 0);
            else
                CR = oCOF.GetObjectCategory(Convert.ToInt32(Session["OrgID"].ToString()), "", "", "", "", "DeptID", true, 6, 9, 8, 2, "", "", Convert.ToInt32(sDeptID), 0);

            XmlElement I, iCATE;
            string cateType = "";
            string deptID = "";
            iCATE = XmlDocument.CreateElement("I");

            int status;
            foreach (AutoDCR.SWC.Setup.EL.ObjectCategory objCategory in CR)
            {
                status = 0;
                // Roots here need ParentID exactly 0. A row with a negative ParentID is neither a
                // root nor matched by RecursiveHirarchyOC, unless some CategoryID happens to carry
                // that same negative value.
                if (objCategory.ParentID == 0)
                {

                    I = XmlDocument.CreateElement("I");
                    if (!deptID.Equals(Convert.ToString(objCategory.DeptName)))
                    {
                        iCATE = XmlDocument.CreateElement("I");
                        iCATE.SetAttribute("CATE", Convert.ToString(objCategory.DeptName));
                    }

                    if (Convert.ToString(objCategory.DeptName).Equals(""))
                    {
                        I.SetAttribute("DeptName", null); //For blank values
                    }
                    else
                    {
                        status = 1;
                        I.SetAttribute("DeptName", Convert.ToString(objCategory.DeptName));
                    }

                    if (objCategory.DeptName != "")
                    {
                        iCATE.SetAttribute("Spanned", "1");
                        iCATE.SetAttribute("CATESpan", "2");
                        iCATE.SetAttribute("Background", "#DCDCC8");
                        iCATE.SetAttribute("IsCheckedCanEdit", "0");
                    }

                    I.SetAttribute("PNAME", "1");
                    // iCont rises for every row in CR, roots or not (see the increment at the end
                    // of the loop), so SNO is the row's one-based position in the whole list.
                    // Example: roots at list positions 0 and 3 get SNO 1 and 4.
                    I.SetAttribute("SNO", Convert.ToString(iCont + 1));
                    I.SetAttribute("ID", Convert.ToString(objCategory.CategoryID));
                    I.SetAttribute("CATE", Convert.ToString(objCategory.CategoryName));
                    I.SetAttribute("ShortName", Convert.ToString(objCategory.CategoryShortName));
                    I.SetAttribute("PID", Convert.ToString(objCategory.ParentID));
                    // CategoryType is sent through GetHashCode. For an enum backed by int, this
                    // gives its numeric value, so the grid receives a number rather than the
                    // member name.
                    I.SetAttribute("CategoryType", Convert.ToString(objCategory.CategoryType.GetHashCode()));
                    I.SetAttribute("DeptID", Convert.ToString(objCategory.DeptID));
                    I.SetAttribute("StatusFlag", Convert.ToString(objCategory.StatusFlag));
                    I.SetAttribute("Description", Convert.ToString(objCategory.Description));
                    I.SetAttribute("OrgID", Convert.ToString(objCategory.OrgID));
                    if (Convert.ToString(objCategory.OrgID) == "-1") I.SetAttribute("IsCheckedCanEdit", "0"); //Hide the checkboxes for default values

                    if (objCategory.StatusFlag == false)
                    {
                        I.SetAttribute("Def", "DeAct");
                    }

                    I.SetAttribute("TempPID", Convert.ToString(-1));
                    cateType = objCategory.ParentCategoryName;
                    if (objCategory.ParentID <= 0)
                    {
                        cateType = "Parent Designation";
                    }
                    if (I.GetAttribute("TempPID") == "-1")
                    {
                        I.SetAttribute("NameClass", "TGridColumn");
                    }
                    else
                    {
                        I.SetAttribute("NameClass", "");
                    }
                    I.SetAttribute("PNAME", cateType);

                    I.SetAttribute("Update", "Update");

                    if (status == 0)
                    {
                        B.AppendChild(I);
                        RecursiveHirarchyOC(objCategory.CategoryID, CR, I, XmlDocument);
                    }
                    else
                    {
                        B.AppendChild(iCATE);
                        iCATE.AppendChild(I);
                        RecursiveHirarchyOC(objCategory.CategoryID, CR, I, XmlDocument);
                    }

                    deptID = Convert.ToString(objCategory.DeptName);
                }
                // This increment sits outside the root test, so non-root rows also advance the
                // counter that feeds SNO.
                iCont++;
            }
            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Category version of RecursiveHirarchy: it finds rows whose ParentID equals p, appends
        /// them under parent and expands each one depth-first through its CategoryID. Child rows
        /// also send IsMappingAttribute, which the root rows built in getOfficeCategory do not. The
        /// "Parent Designation" label is used only when a matched row's ParentID is zero or
        /// negative.
        /// </summary>
        private void RecursiveHirarchyOC(long p, List<AutoDCR.SWC.Setup.EL.ObjectCategory> objListCategoryEL, XmlElement parent, XmlDocument resourceXml)
        {
            string pName;
            XmlElement child;
            foreach (AutoDCR.SWC.Setup.EL.ObjectCategory pl in objListCategoryEL)
            {
                pName = "";
                if (pl.ParentID == p)
                {
                    child = resourceXml.CreateElement("I");
                    child.SetAttribute("ID", Convert.ToString(pl.CategoryID));
                    child.SetAttribute("CATE", Convert.ToString(pl.CategoryName));
                    child.SetAttribute("ShortName", Convert.ToString(pl.CategoryShortName));
                    child.SetAttribute("PID", Convert.ToString(pl.ParentID));
                    child.SetAttribute("DeptID", Convert.ToString(pl.DeptID));
                    child.SetAttribute("DeptName", Convert.ToString(pl.DeptName));
                    child.SetAttribute("StatusFlag", Convert.ToString(pl.StatusFlag));
                    child.SetAttribute("Description", Convert.ToString(pl.Description));
                    child.SetAttribute("IsMappingAttribute", Convert.ToString(pl.IsMappingAttribute.GetHashCode()));
                    child.SetAttribute("CategoryType", Convert.ToString(pl.CategoryType.GetHashCode()));
                    child.SetAttribute("OrgID", Convert.ToString(pl.OrgID));

                    if (pl.StatusFlag == false) child.SetAttribute("Def", "DeAct");
                    if (Convert.ToString(pl.OrgID) == "-1") child.SetAttribute("IsCheckedCanEdit", "0");//Hide the checkboxes for default values
                    child.SetAttribute("TempPID", Convert.ToString(-1));
                    pName = pl.ParentCategoryName;
                    if (pl.ParentID <= 0)
                    {
                        pName = "Parent Designation";
                    }
                    if (child.GetAttribute("TempPID") == "-1")
                    {
                        child.SetAttribute("NameClass", "TGridColumn");
                    }
                    else
                    {
                        child.SetAttribute("NameClass", "");
                    }
                    child.SetAttribute("PNAME", pName);

                    child.SetAttribute("Update", "Update");
                    parent.AppendChild(child);
                    RecursiveHirarchyOC(pl.CategoryID, objListCategoryEL, child, resourceXml);
                }
            }
        }

        /// <summary>
        /// Builds the office/location tree grid with the same department-header grouping used for
        /// designations. It adds Add Post and Map Location action cells, plus a PCID derived from
        /// the location type's category. piGroupType 1 asks for GROUP_TYPE.Post within the
        /// department, and 2 asks for GROUP_TYPE.WardOrZone with the department argument fixed at
        /// 0. Any other value asks for GROUP_TYPE.All within the department.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getOfficeGrid(string sDeptID, int piGroupType)
        {

            AutoDCR.SWC.Setup.BLL.ObjectCategory bCatg = null;
            AutoDCR.SWC.Setup.EL.ObjectCategory cOF = null;

            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);

            if (sDeptID.Trim() == "" || sDeptID.Trim() == "0")
            {
                sDeptID = "-1";
            }

            AutoDCR.SWC.Setup.BLL.VRecordLocation oOL = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
            List<AutoDCR.SWC.Setup.EL.VRecordLocation> CR = new List<AutoDCR.SWC.Setup.EL.VRecordLocation>();
            if (piGroupType == 1) CR = oOL.GetLocations(Convert.ToInt32(Session["OrgID"].ToString()), "", "", AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.Post, "", "", false, "", "", "DeptID", true, "", false, "", Convert.ToInt32(sDeptID), 0);
            else if (piGroupType == 2) CR = oOL.GetLocations(Convert.ToInt32(Session["OrgID"].ToString()), "", "", AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.WardOrZone, "", "", false, "", "", "DeptID", true, "", false, "", 0, 0);
            else CR = oOL.GetLocations(Convert.ToInt32(Session["OrgID"].ToString()), "", "", AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.All, "", "", false, "", "", "DeptID", true, "", false, "", Convert.ToInt32(sDeptID), 0);

            XmlElement I, iDept;
            int iCont = 0;
            iDept = XmlDocument.CreateElement("I");

            string pName = "";
            string deptID = "";

            int status;
            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objRecordLocation in CR)
            {
                status = 0;
                // Roots are locations with ParentLocationID exactly 0. Their department headers
                // span ten columns through NameSpan 10.
                if (objRecordLocation.ParentLocationID == 0)
                {

                    I = XmlDocument.CreateElement("I");
                    if (!deptID.Equals(Convert.ToString(objRecordLocation.DeptName)))
                    {
                        iDept = XmlDocument.CreateElement("I");
                        iDept.SetAttribute("Name", Convert.ToString(objRecordLocation.DeptName));
                    }

                    if (Convert.ToString(objRecordLocation.DeptName).Equals(""))
                    {
                        I.SetAttribute("DeptName", null); //For blank values
                    }
                    else
                    {
                        status = 1;
                        I.SetAttribute("DeptName", Convert.ToString(objRecordLocation.DeptName));
                    }

                    if (objRecordLocation.DeptName != "")
                    {
                        iDept.SetAttribute("Spanned", "1");
                        iDept.SetAttribute("NameSpan", "10");
                        iDept.SetAttribute("Background", "#DCDCC8");
                        iDept.SetAttribute("IsCheckedCanEdit", "0");
                    }

                    I.SetAttribute("PNAME", "1");
                    I.SetAttribute("ID", Convert.ToString(objRecordLocation.LocationID));
                    I.SetAttribute("Name", Convert.ToString(objRecordLocation.LocationName));
                    I.SetAttribute("Code", Convert.ToString(objRecordLocation.OfficeCode));
                    I.SetAttribute("POID", Convert.ToString(objRecordLocation.ParentLocationID));
                    I.SetAttribute("LocType", Convert.ToString(objRecordLocation.LocationType));
                    I.SetAttribute("GroupType", Convert.ToString(objRecordLocation.GroupType));
                    I.SetAttribute("DeptID", Convert.ToString(objRecordLocation.DeptID));
                    I.SetAttribute("DeptName", Convert.ToString(objRecordLocation.DeptName));
                    I.SetAttribute("OrgID", Convert.ToString(objRecordLocation.OrgID));
                    I.SetAttribute("PAdd", "Add Post");
                    I.SetAttribute("PAddCursor", "Pointer");
                    I.SetAttribute("MapLoc", "Map Location");
                    I.SetAttribute("MapLocCursor", "Pointer");
                    I.SetAttribute("PCID", "0");

                    I.SetAttribute("TempPID", Convert.ToString(-1));
                    I.SetAttribute("StatusFlag", Convert.ToString(objRecordLocation.StatusFlag));

                    if (objRecordLocation.StatusFlag == false) { I.SetAttribute("Def", "DeAct"); }
                    else { I.SetAttribute("Def", "Act"); }
                    if (Convert.ToString(objRecordLocation.OrgID) == "-1") I.SetAttribute("IsCheckedCanEdit", "0");

                    I.SetAttribute("TempPID", Convert.ToString(-1));

                    pName = objRecordLocation.ParentLocationName;
                    if (objRecordLocation.ParentLocationID <= 0)
                    {
                        pName = "Parent Designation";
                    }

                    if (I.GetAttribute("TempPID") == "-1")
                    {
                        I.SetAttribute("NameClass", "TGridColumn");
                        I.SetAttribute("MapLocClass", "TGridColumn");
                        //Get Category ID
                        bCatg = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                        // TempPID is -1 at this point, so this branch runs for every root, and
                        // RecursiveHirarchyOL does the same for every nested row. The result is
                        // one GetObjectCategoryByID lookup per location shown.
                        cOF = bCatg.GetObjectCategoryByID(objRecordLocation.LocationType);

                        // PCID falls back to 1 when the category has no parent. Example: a
                        // location type whose category has ParentID 0 gives PCID "1", and one
                        // whose category has ParentID 12 gives "12". The default "0" written
                        // earlier is therefore replaced on every row.
                        I.SetAttribute("PCID", Convert.ToString(cOF.ParentID == 0 ? 1 : cOF.ParentID));

                        cOF = null;
                        bCatg = null;
                    }
                    else
                    {
                        I.SetAttribute("NameClass", "");
                    }
                    I.SetAttribute("PNAME", pName);

                    I.SetAttribute("Update", "Update");

                    if (status == 0)
                    {
                        B.AppendChild(I);
                        RecursiveHirarchyOL(objRecordLocation.LocationID, CR, I, XmlDocument);
                    }
                    else
                    {
                        B.AppendChild(iDept);
                        iDept.AppendChild(I);
                        RecursiveHirarchyOL(objRecordLocation.LocationID, CR, I, XmlDocument);
                    }
                    deptID = Convert.ToString(objRecordLocation.DeptName);
                }
                iCont++;
            }
            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Location version of the recursive builder. It finds rows whose ParentLocationID equals p
        /// and gives them the same action cells and category-derived PCID as the roots. Each is
        /// appended under parent, then the method recurses on its LocationID. The PNAME of "1" set
        /// first is replaced by the parent location name before the row is appended.
        /// </summary>
        private void RecursiveHirarchyOL(int p, List<AutoDCR.SWC.Setup.EL.VRecordLocation> objListVRecordLocationEL, XmlElement parent, XmlDocument resourceXml)
        {

            AutoDCR.SWC.Setup.BLL.ObjectCategory bCatg = null;
            AutoDCR.SWC.Setup.EL.ObjectCategory cOF = null;

            string pName;
            XmlElement child;
            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation pl in objListVRecordLocationEL)
            {
                pName = "";
                if (pl.ParentLocationID == p)
                {

                    child = resourceXml.CreateElement("I");
                    child.SetAttribute("PNAME", "1");
                    child.SetAttribute("ID", Convert.ToString(pl.LocationID));
                    child.SetAttribute("Name", Convert.ToString(pl.LocationName));
                    child.SetAttribute("Code", Convert.ToString(pl.OfficeCode));
                    child.SetAttribute("POID", Convert.ToString(pl.ParentLocationID));
                    child.SetAttribute("LocType", Convert.ToString(pl.LocationType));
                    child.SetAttribute("GroupType", Convert.ToString(pl.GroupType));
                    child.SetAttribute("DeptID", Convert.ToString(pl.DeptID));
                    child.SetAttribute("DeptName", Convert.ToString(pl.DeptName));
                    child.SetAttribute("OrgID", Convert.ToString(pl.OrgID));
                    child.SetAttribute("PAdd", "Add Post");
                    child.SetAttribute("PAddCursor", "Pointer");
                    child.SetAttribute("MapLoc", "Map Location");
                    child.SetAttribute("MapLocCursor", "Pointer");
                    child.SetAttribute("PCID", "0");

                    child.SetAttribute("TempPID", Convert.ToString(-1));
                    child.SetAttribute("StatusFlag", Convert.ToString(pl.StatusFlag));

                    if (pl.StatusFlag == false) { child.SetAttribute("Def", "DeAct"); }
                    else { child.SetAttribute("Def", "Act"); }
                    if (Convert.ToString(pl.OrgID) == "-1") child.SetAttribute("IsCheckedCanEdit", "0");

                    child.SetAttribute("TempPID", Convert.ToString(-1));

                    pName = pl.ParentLocationName;
                    if (pl.ParentLocationID <= 0)
                    {
                        pName = "Parent Designation";
                    }

                    if (child.GetAttribute("TempPID") == "-1")
                    {
                        child.SetAttribute("NameClass", "TGridColumn");
                        child.SetAttribute("MapLocClass", "TGridColumn");
                        //Get Category ID
                        bCatg = new AutoDCR.SWC.Setup.BLL.ObjectCategory();
                        cOF = bCatg.GetObjectCategoryByID(pl.LocationType);

                        child.SetAttribute("PCID", Convert.ToString(cOF.ParentID == 0 ? 1 : cOF.ParentID));

                        cOF = null;
                        bCatg = null;
                    }
                    else
                    {
                        child.SetAttribute("NameClass", "");
                    }
                    child.SetAttribute("PNAME", pName);

                    child.SetAttribute("Update", "Update");

                    parent.AppendChild(child);
                    RecursiveHirarchyOL(pl.LocationID, objListVRecordLocationEL, child, resourceXml);
                }
            }
        }

        /// <summary>
        /// Returns the sanction-post grid for one location and department: one row per designation,
        /// ordered by designation name, carrying the sanction id and number of posts. IsChecked is
        /// "1" when SanctionId is above 0 and "0" otherwise, for example when SanctionId is 0. The
        /// department id is normalised as in the other grid methods.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getPostDetails(string sLocationID, string sDeptID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);

            if (sDeptID.Trim() == "" || sDeptID.Trim() == "0")
            {
                sDeptID = "-1";
            }

            AutoDCR.SWC.Setup.BLL.Office_SanctionPosts oSP = new AutoDCR.SWC.Setup.BLL.Office_SanctionPosts();
            List<AutoDCR.SWC.Setup.EL.Office_SanctionPosts> CR = null;
            CR = oSP.GetOfficeSanctionPosts(Convert.ToInt32(Session["OrgID"].ToString()), "", sLocationID, "", "", "DES.DesignationName", true, "", true, Convert.ToInt32(sDeptID));

            XmlElement I;
            int iCont = 0;
            foreach (AutoDCR.SWC.Setup.EL.Office_SanctionPosts objOfficeSanctionPosts in CR)
            {
                I = XmlDocument.CreateElement("I");
                if (objOfficeSanctionPosts.SanctionId > 0)
                {
                    I.SetAttribute("IsChecked", "1");
                }
                else
                {
                    I.SetAttribute("IsChecked", "0");
                }
                I.SetAttribute("SanctionID", Convert.ToString(objOfficeSanctionPosts.SanctionId));
                I.SetAttribute("DesignationName", Convert.ToString(objOfficeSanctionPosts.DesignationName));
                I.SetAttribute("DesignationID", Convert.ToString(objOfficeSanctionPosts.DesignationId));
                I.SetAttribute("NoofPosts", Convert.ToString(objOfficeSanctionPosts.NoofPosts));

                B.AppendChild(I);
                iCont++;
            }
            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Lists the posts created for one office and designation. It then pads the grid with empty
        /// rows, so that filled and blank rows together reach the sanctioned count. A blank or "0"
        /// designation skips both queries and returns the empty skeleton.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getPostOfficeGrid(string sOfficeID, string sDesignationID, string sDeptID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);

            AutoDCR.SWC.Setup.BLL.MstPost oP = new AutoDCR.SWC.Setup.BLL.MstPost();
            System.Data.DataSet CR = null;
            // A blank department id becomes 0 here, unlike the -1 used by the other grid methods;
            // non-blank text must be numeric.
            int iDeptID = sDeptID.Trim() == "" ? 0 : Convert.ToInt32(sDeptID);

            int totCount = 0;
            int sanctionPostCount = 0;
            if (sDesignationID.Trim() != "" && sDesignationID.Trim() != "0")
            {
                CR = oP.GetPosts(Convert.ToInt32(Session["OrgID"].ToString()), sOfficeID, sDesignationID.Trim() == "" ? 0 : Convert.ToInt32(sDesignationID), "", iDeptID, -1, -1, false);
                XmlElement I;
                int iCont = 0;

                if (CR != null)
                {
                    // The row count is read from the table named Tbl1 while row values are read
                    // from Tables[0]. Tables[1] supplies post departments and Tables[3] supplies
                    // post locations, so the data set from GetPosts must keep that table layout.
                    totCount = CR.Tables["Tbl1"].Rows.Count;

                    if (CR.Tables["Tbl1"].Rows.Count > 0)
                    {
                        iCont = 0;
                        for (iCont = 0; iCont < CR.Tables["Tbl1"].Rows.Count; iCont++)
                        {
                            I = XmlDocument.CreateElement("I");
                            I.SetAttribute("ID", Convert.ToString(CR.Tables[0].Rows[iCont]["ID"]));
                            I.SetAttribute("PNAME", Convert.ToString(CR.Tables[0].Rows[iCont]["PostName"]));
                            I.SetAttribute("SNAME", Convert.ToString(CR.Tables[0].Rows[iCont]["PostShortname"]));
                            // Each $ in the stored name is shown as a space, the same cleanup used
                            // for person names elsewhere in this service.
                            I.SetAttribute("ENAME", Convert.ToString(CR.Tables[0].Rows[iCont]["Name"]).Replace("$", " "));
                            I.SetAttribute("OrgID", Convert.ToString(CR.Tables[0].Rows[iCont]["OrgID"]));
                            // DEPT and OFC hold the ids from the child tables that belong to this
                            // post, joined with semicolons by the two helpers further down.
                            I.SetAttribute("DEPT", GetSelectedPostOfficeDepts(Convert.ToString(CR.Tables[0].Rows[iCont]["ID"]), CR.Tables[1]));
                            I.SetAttribute("OFC", GetSelectedPostOfficeAreas(Convert.ToString(CR.Tables[0].Rows[iCont]["ID"]), CR.Tables[3]));
                            I.SetAttribute("ADWRD", "Map Location");
                            I.SetAttribute("ADWRDCursor", "Pointer");
                            B.AppendChild(I);
                        }
                    }
                }

                AutoDCR.SWC.Setup.BLL.Office_SanctionPosts oFC = new AutoDCR.SWC.Setup.BLL.Office_SanctionPosts();
                List<AutoDCR.SWC.Setup.EL.Office_SanctionPosts> CFC = new List<AutoDCR.SWC.Setup.EL.Office_SanctionPosts>();
                CFC = oFC.GetOfficeSanctionPosts(Convert.ToInt32(Session["OrgID"].ToString()), "", sOfficeID, "", "", "OS.OfficeId", false, sDesignationID, false, -1);
                foreach (AutoDCR.SWC.Setup.EL.Office_SanctionPosts objOfficeSanctionPosts in CFC)
                {
                    // If several sanction records come back, the loop keeps the NoofPosts of the
                    // last one. With none, sanctionPostCount stays 0 and no padding rows are
                    // added.
                    sanctionPostCount = objOfficeSanctionPosts.NoofPosts;
                }

                // Padding rows carry only ID "0". Example: 3 posts exist and 5 are sanctioned, so
                // iCont takes the values 3 and 4 and two blank rows are added. With 6 posts and 5
                // sanctioned, the loop body does not run.
                for (iCont = totCount; iCont < sanctionPostCount; iCont++)
                {
                    I = XmlDocument.CreateElement("I");
                    I.SetAttribute("ID", "0");
                    B.AppendChild(I);
                }
            }
            return XmlDocument.InnerXml;

        }

        /// <summary>
        /// Lists persons of type Employee for the given designation id, which is passed as text,
        /// sorted by name. Each row gets a View action cell and a TempPID of -1, and each $ in the
        /// name is shown as a space.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getEmployeeList(string sDesignID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);
            int iCont = 0;

            List<AutoDCR.SWC.Setup.EL.Person> CR;
            AutoDCR.SWC.Setup.BLL.Person oP = new AutoDCR.SWC.Setup.BLL.Person();
            CR = oP.GetExperts(Convert.ToInt32(Session["OrgID"].ToString()),
                "", "", "", "", sDesignID,
                "", "", "P.Name", true, "" ,-1,"","","","","","",false,"",
                AutoDCR.SWC.Setup.EL.Person.PersonType.Employee,true,"", "");

            XmlElement I;
            foreach (AutoDCR.SWC.Setup.EL.Person objPerson in CR)
            {
                I = XmlDocument.CreateElement("I");
                I.SetAttribute("ID", Convert.ToString(objPerson.PersonID));
                I.SetAttribute("Name", Convert.ToString(objPerson.Name).Replace("$"," "));
                I.SetAttribute("DeptName", Convert.ToString(objPerson.DepartmentName));
                I.SetAttribute("DesignName", Convert.ToString(objPerson.DesignationName));
                I.SetAttribute("Office", Convert.ToString(objPerson.LocationName));
                I.SetAttribute("TempPID", Convert.ToString(-1));
                I.SetAttribute("View", "View");

                B.AppendChild(I);
                iCont++;
            }

            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Runs the same person query as getEmployeeList, but with no designation filter and
        /// PersonType.Consultant. Each row returns registration number, address and mobile instead
        /// of department, designation and office.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetConsultantList()
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);
            int iCont = 0;

            List<AutoDCR.SWC.Setup.EL.Person> CR;
            AutoDCR.SWC.Setup.BLL.Person oP = new AutoDCR.SWC.Setup.BLL.Person();
            CR = oP.GetExperts(Convert.ToInt32(Session["OrgID"].ToString()),
                "", "", "", "", "", "",
                "", "P.Name", true, "", -1, "", "", "", "", "", "", false, "",
                AutoDCR.SWC.Setup.EL.Person.PersonType.Consultant, true, "", "");


            XmlElement I;
            foreach (AutoDCR.SWC.Setup.EL.Person objPerson in CR)
            {
                I = XmlDocument.CreateElement("I");
                I.SetAttribute("ID", Convert.ToString(objPerson.PersonID));
                I.SetAttribute("Name", Convert.ToString(objPerson.Name).Replace("$", " "));
                I.SetAttribute("RegNo", Convert.ToString(objPerson.RegistrationNo));
                I.SetAttribute("Add", Convert.ToString(objPerson.Address));
                I.SetAttribute("Cont", Convert.ToString(objPerson.Mobile));

                B.AppendChild(I);
                iCont++;
            }

            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Lists the attachments of one reference record in ascending order. sRefID, sRecTypID and
        /// sProposalID must be numeric, or Convert.ToInt32 throws before any query; sRecSubTypID is
        /// passed through as text. There is no catch here.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string getAttahments(string sRefID, string sRecTypID, string sRecSubTypID, string sProposalID)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);
            int iCont = 0;

            List<AutoDCR.SWC.EL.Record_Attachments> CR;
            AutoDCR.SWC.BLL.Record_Attachments oP = new AutoDCR.SWC.BLL.Record_Attachments();
            CR = oP.GetRecordAttachment(Convert.ToInt32(sRefID), Convert.ToInt32(sRecTypID), sRecSubTypID,
                "", Convert.ToInt32(sProposalID), -1, "", "", SortDirection.Ascending);
            XmlElement I;
            foreach (AutoDCR.SWC.EL.Record_Attachments objRecordAttachment in CR)
            {
                I = XmlDocument.CreateElement("I");
                I.SetAttribute("AttachID", Convert.ToString(objRecordAttachment.AttachID));
                I.SetAttribute("Download", "Download");
                I.SetAttribute("Remove", "Remove");
                // Backslashes in the file name are replaced with "##", so a\b.pdf becomes
                // a##b.pdf; Path keeps the attachment value as stored. A null AttachedFileName
                // throws on Replace.
                I.SetAttribute("AttachedFileName", Convert.ToString(objRecordAttachment.AttachedFileName.Replace("\\", "##")));
                I.SetAttribute("Path", Convert.ToString(objRecordAttachment.Attachment));
                B.AppendChild(I);
                iCont++;
            }
            return XmlDocument.InnerXml;
        }

        /// <summary>
        /// Collects the DeptId of every row whose PostId text equals ID and joins them with
        /// semicolons in table order. Example: rows (7,2), (8,4), (7,9) with ID "7" give "2;9". No
        /// match, or an empty table, gives an empty string.
        /// </summary>
        private string GetSelectedPostOfficeDepts(string ID, System.Data.DataTable tbl)
        {
            string sAreas = string.Empty;
            if (tbl.Rows.Count > 0)
            {
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    if (ID == Convert.ToString(tbl.Rows[i]["PostId"]))
                    {
                        if (sAreas == string.Empty)
                        {
                            sAreas = Convert.ToString(tbl.Rows[i]["DeptId"]);
                        }
                        else
                        {
                            sAreas = sAreas + ";" + Convert.ToString(tbl.Rows[i]["DeptId"]);
                        }
                    }
                }
            }
            return sAreas;
        }

        /// <summary>
        /// Performs the same join as GetSelectedPostOfficeDepts, but over the LocationID column.
        /// For ID "7" and rows (7,31), (7,40), the result is "31;40".
        /// </summary>
        private string GetSelectedPostOfficeAreas(string ID, System.Data.DataTable tbl)
        {
            string sAreas = string.Empty;
            if (tbl.Rows.Count > 0)
            {
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    if (ID == Convert.ToString(tbl.Rows[i]["PostId"]))
                    {
                        if (sAreas == string.Empty)
                        {
                            sAreas = Convert.ToString(tbl.Rows[i]["LocationID"]);
                        }
                        else
                        {
                            sAreas = sAreas + ";" + Convert.ToString(tbl.Rows[i]["LocationID"]);
                        }
                    }
                }
            }
            return sAreas;
        }

        #endregion

        /// <summary>
        /// Creates the Cfg element carrying the grid Code string but does not attach it. The caller
        /// appends it to its own Grid root, which is why it must be created from that same
        /// XmlDocument.
        /// </summary>
        private static XmlElement GetTGKey(XmlDocument XmlDocument)
        {
            XmlElement ele = null;
            ele = XmlDocument.CreateElement("Cfg");
            ele.SetAttribute("Code", "STGESOETKLDBQC");
            return ele;
        }

        #region

        /// <summary>
        /// For Search 
        /// </summary>
        /// <param name="sFileNo"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string getSearchFile(string sFileNo)
        {
            // There is no catch here. An exception from GetFile or from the JSON conversion
            // reaches the caller as a service error rather than an empty string.
            System.Data.DataTable dt = GetFile(sFileNo);
            string jsonoutput = this.ConvertDataTableTojSonString(dt);
            return jsonoutput;

        }

        /// <summary>
        /// For Plans Review Status
        /// </summary>
        /// <param name="sStatus"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string getStatusDashboard(string sStatus, string sTargetPostID)
        {
            // When GetStatus returns null because its organisation check fails,
            // ConvertDataTableTojSonString throws on the null table. The empty catch then leaves
            // jsonoutput empty, so the caller gets "" rather than "[]".
            string jsonoutput = string.Empty;
            try
            {
                System.Data.DataTable dt = GetStatus(sStatus, sTargetPostID);
                jsonoutput = this.ConvertDataTableTojSonString(dt);
            }
            catch (Exception)
            {
            }
            return jsonoutput;
        }

        /// <summary>
        /// Counts proposal messages that target one post and are in the given states, but only when
        /// the configured organisation short name equals the value tested below. For any other
        /// configuration it returns null without querying. The count comes back as a one-row table
        /// with a Count column.
        /// </summary>
        private System.Data.DataTable GetStatus(string sStatus, string sTargetPostID)
        {
            System.Data.DataTable dt = null;
            if (Global.Config.GetConfigAPPValue("OrgShortName") == "LANTATRA")
            {
                System.Text.StringBuilder Sql = new System.Text.StringBuilder();

                Sql.AppendLine("SELECT Count(Msg.MsgId) as Count");
                Sql.AppendLine("FROM Message Msg   ");
                Sql.AppendLine("INNER JOIN Message$Document MsgDocument ON Msg.MsgId = MsgDocument.DocId   ");
                Sql.AppendLine("LEFT OUTER JOIN Message_Flow MF ON Msg.MsgID = MF.MsgID   ");
                Sql.AppendLine("LEFT OUTER JOIN OrgPerson__Info OrgP ON Msg.MsgSrcId = OrgP.Id  And Msg.MsgSrcClsId = OrgP.ClsId  ");
                Sql.AppendLine("INNER JOIN B_ProjectDetails BP ON Msg.MsgID = BP.DocId  ");
                Sql.AppendLine("LEFT OUTER JOIN Message_Flow_Target MT ON Msg.MsgID = MT.MsgID  AND MF.FlowId = MT.FlowId  ");
                Sql.AppendLine("LEFT OUTER JOIN Person P ON P.PersonId = BP.ApplicantId  ");
                Sql.AppendLine("LEFT OUTER JOIN BP_Proposal_Status BPS ON BPS.ProposalID = BP.ProposalId  ");
                Sql.AppendLine("LEFT OUTER JOIN Record$Location RL On RL.LocationID= BP.CreatedOfficeId  ");
                Sql.AppendLine("WHERE MsgClsId = 6 AND MsgSubClsId = 1  AND Msg.MsgTypId = 3 AND Msg.MsgSubTypId = 0 ");
                Sql.AppendLine("AND MT.ResponderActive IN ('1', '2')  ");
                // Both inputs are reduced to numbers before concatenation. A non-numeric target
                // post becomes NULL, and a state list like "1, 2,x" becomes "1,2". If nothing
                // parses, the comparison with NULL matches no rows and Count is 0.
                Sql.AppendLine("AND MT.TargetPostID = " + ToSqlNumber(sTargetPostID));
                Sql.AppendLine("AND Msg.State IN (" + ToSqlNumberList(sStatus) + ")");

                dt = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(Sql.ToString());
            }
            return dt;
        }

        #endregion


        #region Charts
        /// <summary>
        /// For Building Plans Data
        /// </summary>
        /// <returns></returns>

        [WebMethod()]
        public string getPieChartData(string prefix)
        {
            // Pie data comes from the fixed GetPieData query, which takes no arguments. With no
            // catch, a database error reaches the caller as a service error.
            System.Data.DataTable dt = GetPieData();
            string jsonoutput = this.ConvertDataTableTojSonString(dt);
            return jsonoutput;
        }

        /// <summary>
        /// For User Options 
        /// </summary>
        /// <param name="SelectedYear"></param>
        /// <param name="SelectedDept"></param>
        /// <returns></returns>
        [WebMethod(EnableSession = true)]
        public string getBarChartData(string SelectedYear, string SelectedDept)
        {
            string jsonoutput = string.Empty;
            try
            {
                // An empty year defaults to the server's current year. Any other non-numeric year
                // is turned into NULL by ToSqlNumber in GetBarData, so the query returns no rows.
                if (SelectedYear == "")
                {
                    SelectedYear = Convert.ToString(System.DateTime.Now.Year);
                }
                System.Data.DataTable dt = GetBarData(SelectedYear, SelectedDept);
                jsonoutput = this.ConvertDataTableTojSonString(dt);
            }
            catch (Exception)
            { }
            return jsonoutput;
        }

        /// <summary>
        /// For Device Statuses
        /// </summary>
        /// <param name="sOutputBy"></param>
        /// <param name="sStartDate"></param>
        /// <param name="sEndDate"></param>
        /// <param name="sSelectedDesignID"></param>
        /// <param name="sSelectedPersonID"></param>
        /// <returns></returns>

        [WebMethod(EnableSession = true)]
        public string getDonutChartData(string sOutputBy, string sStartDate, string sEndDate, string sSelectedDesignID, string sSelectedPersonID)
        {
            string jsonoutput = string.Empty;
            try
            {
                // Trim is called on every argument before the query, so a null argument throws
                // there. The catch then returns an empty string.
                System.Data.DataTable dt = GetDonutData(sOutputBy.Trim(), sStartDate.Trim(), sEndDate.Trim(), sSelectedDesignID.Trim(), sSelectedPersonID.Trim());
                jsonoutput = this.ConvertDataTableTojSonString(dt);
            }
            catch (Exception)
            { }
            return jsonoutput;
        }

        /// <summary>
        /// For Drop down data
        /// </summary>
        /// <returns></returns>
        [WebMethod()]
        public string getDesignation()
        {
            System.Data.DataTable dt = GetDesignationsData();
            string jsonoutput = this.ConvertDataTableTojSonString(dt);
            return jsonoutput;
        }

        /// <summary>
        /// To get the available users
        /// </summary>
        /// <param name="DesignationID"></param>
        /// <returns></returns>

        [WebMethod()]
        public string getPersonList(string DesignationID)
        {
            // DesignationID must parse as an int for the parameter in getPersonListData. Otherwise
            // Convert.ToInt32 throws, and nothing here catches it.
            System.Data.DataTable dt = getPersonListData(DesignationID);
            string jsonoutput = this.ConvertDataTableTojSonString(dt);
            return jsonoutput;
        }

        /// <summary>
        /// for user remarks 
        /// </summary>
        /// <param name="MessageID"></param>
        /// <param name="rdoSelection"></param>
        /// <returns></returns>
        [WebMethod()]
        public string GetUserRemarkDetails(string MessageID, string rdoSelection)
        {
            int iLenghtForEngName = 0;
            int DCRCellID = 0;
            if (!string.IsNullOrEmpty(Global.Config.GetConfigValue("DCRCellID")))
            {
                DCRCellID = Convert.ToInt32(Global.Config.GetConfigValue("DCRCellID"));
            }
            string sHier1 = "-";

            System.Data.DataTable flow_data = new System.Data.DataTable();
            // MessageID must parse as a long. Each flow row of that message becomes at most one
            // remark row below, depending on rdoSelection and on the remark text.
            flow_data = AutoDCR.SWC.BLL.MsgFlow.GetFlowOfMessage(Convert.ToInt64(MessageID));

            XmlElement I = null;

            XmlDocument XmlDocument = new XmlDocument();
            XmlElement Grid, Body, B;
            Grid = XmlDocument.CreateElement("Grid");
            XmlDocument.AppendChild(Grid);
            Grid.AppendChild(Global.Config.GetTGKey(XmlDocument));
            Body = XmlDocument.CreateElement("Body");
            Grid.AppendChild(Body);
            B = XmlDocument.CreateElement("B");
            Body.AppendChild(B);
            
            if (flow_data.Rows.Count > 0)
            {
                DateTime dt;
                foreach (System.Data.DataRow flow_item in flow_data.Rows)
                {
                    // rdoSelection picks the filter. 2 keeps rows with a non-zero source post that
                    // are not MarkComplete actions, and 3 keeps rows meeting either of those
                    // conditions. 0 or a negative value keeps all rows. 1 and values of 4 or more
                    // enter this branch but match no inner case, so the grid comes back empty.
                    // Non-numeric text throws, and there is no catch.
                    if (Convert.ToInt32(rdoSelection.Trim()) > 0 && Convert.ToInt32(rdoSelection.Trim()) != 3)
                    {
                        if (Convert.ToInt32(rdoSelection.Trim()) == 2)
                        {
                            if ((Convert.ToInt32(flow_item["MsgFlowSrcPostId"]) != 0) && (Convert.ToInt32(flow_item["ActionType"]) != (int)AutoDCR.SWC.BLL.MsgFlow.ActionType.MarkComplete))
                            {
                                // A remark that is exactly one space is skipped, while an empty
                                // remark still produces a row.
                                if (Convert.ToString(flow_item["Remarks"]) != " ")
                                {
                                    I = XmlDocument.CreateElement("I");
                                    sHier1 = Convert.ToString(flow_item["DesignationName"]);
                                    I.SetAttribute("EngineerName", Convert.ToString(flow_item["PersonName"]).Replace("$", " "));
                                    if (sHier1.Trim() != "")
                                    {
                                        // In modes 2 and 3 the designation is wrapped in
                                        // parentheses and left out when blank, and InwardDate is
                                        // sent as the column's raw text.
                                        I.SetAttribute("Designation", "(" + sHier1 + ")");
                                    }
                                    I.SetAttribute("C", ":");
                                    I.SetAttribute("H1", "-");
                                    I.SetAttribute("InwardDate", Convert.ToString(flow_item["InwardDate"]));
                                    I.SetAttribute("Remark", Convert.ToString(flow_item["Remarks"]));
                                    B.AppendChild(I);
                                }
                            }
                        }
                    }
                    else if (Convert.ToInt32(rdoSelection.Trim()) == 3)
                    {
                        if ((Convert.ToInt32(flow_item["MsgFlowSrcPostId"]) != 0) || (Convert.ToInt32(flow_item["ActionType"]) != (int)AutoDCR.SWC.BLL.MsgFlow.ActionType.MarkComplete))
                        {
                            if (Convert.ToString(flow_item["Remarks"]) != " ")
                            {
                                I = XmlDocument.CreateElement("I");
                                sHier1 = Convert.ToString(flow_item["DesignationName"]);
                                I.SetAttribute("EngineerName", Convert.ToString(flow_item["PersonName"]).Replace("$", " "));
                                if (sHier1.Trim() != "")
                                {
                                    I.SetAttribute("Designation", "(" + sHier1 + ")");
                                }
                                I.SetAttribute("C", ":");
                                I.SetAttribute("H1", "-");
                                I.SetAttribute("InwardDate", Convert.ToString(flow_item["InwardDate"]));
                                I.SetAttribute("Remark", Convert.ToString(flow_item["Remarks"]));
                                B.AppendChild(I);
                            }
                        }
                    }
                    else
                    {
                        // Default mode: a blank designation becomes "-", and InwardDate is
                        // reformatted as day-abbreviated month-year followed by the current
                        // culture's long time. A database null in InwardDate makes
                        // Convert.ToDateTime throw.
                        if (Convert.ToString(flow_item["Remarks"]) != " ")
                        {

                            I = XmlDocument.CreateElement("I");

                            sHier1 = Convert.ToString(flow_item["DesignationName"]);
                            I.SetAttribute("EngineerName", Convert.ToString(flow_item["PersonName"]).Replace("$", " "));
                            if (sHier1.Trim() != "")
                            {
                                I.SetAttribute("Designation", sHier1 ?? "");
                            }
                            else { I.SetAttribute("Designation", "-"); }
                            I.SetAttribute("C", ":");
                            I.SetAttribute("H1", "-");

                            dt = Convert.ToDateTime(flow_item["InwardDate"]);
                            I.SetAttribute("InwardDate", dt.ToString("dd-MMM-yyyy") + " " + dt.ToLongTimeString());

                            I.SetAttribute("Remark", Convert.ToString(flow_item["Remarks"]));

                            B.AppendChild(I);
                        }
                    }
                }
            }

            return XmlDocument.InnerXml;
        }
        #endregion


        #region private methods and functions

        /// <summary>
        /// Searches proposals by file number. For the configured organisation short name, it runs a
        /// LIKE query that matches the text anywhere in FileNo or TempNo, newest ProposalId first.
        /// Otherwise it calls GetMessageDocument with the same text as both search number and
        /// document number, and states "1,2".
        /// </summary>
        private System.Data.DataTable GetFile(string sFileNo)
        {
            System.Data.DataTable dt = null;
           
            if (Global.Config.GetConfigAPPValue("OrgShortName") == "LANTATRA")
            {
                System.Text.StringBuilder Sql = new System.Text.StringBuilder();

                Sql.AppendLine("SELECT Msg.MsgId,Msg.State,Msg.StartDate,MT.ResponderActive,MF.FlowId,OrgP.Name, MF.FlowStatus,BP.DocId,");
                // The CASE falls back to TempNo when FileNo is an empty string. A NULL FileNo does
                // not match WHEN '' and is returned as is.
                Sql.AppendLine("CASE BP.FileNo  WHEN '' THEN BP.TempNo  ELSE BP.FileNo END  AS FileNo,Msg.MsgCreateDt,MsgDocument.Remarks, BP.Category ,");
                Sql.AppendLine("Msg.StartDate, Msg.LastModified as ProposalInwardDate, Msg.Resolved, Msg.MsgSrcId,BP.CaseType, BP.OwnerName as OwnerFName,BP.TempNo,BP.RevisionNo,");
                Sql.AppendLine("isNull(BP.ProposalId,0) as ProposalId ,isnull(BP.OwnerAddress,'') as OwnerAddress, BP.OwnerPincode,BP.ProjectType,");
                Sql.AppendLine("BP.ProposalDate,isnull(P.Name,'') as ConsultantName,P.Address,BPS.DwgSubStatus,BP.NoofSubmission, BP.ApprovedOn,  ");
                Sql.AppendLine("isnull(RL.LocationName,'') as LocationName,BPS.DocReceiveDate,MT.SentDate, BP.CaseTrack as  CaseTrack,  BP.DependentName,");
                Sql.AppendLine("BP.SpecialProjectType,MT.TargetId,Msg.MsgSubTypId,BP.ApprovedByID,BP.DeveloperID,  BP.Address1,BP.Address2,BP.City,");
                Sql.AppendLine("BP.LandlineNumber,BP.LocationID, BPS.OtherSubStatus, BPS.RejectionType, BP.ApplicationType  ");
                Sql.AppendLine("FROM Message Msg   ");
                Sql.AppendLine("INNER JOIN Message$Document MsgDocument ON Msg.MsgId = MsgDocument.DocId   ");
                Sql.AppendLine("LEFT OUTER JOIN Message_Flow MF ON Msg.MsgID = MF.MsgID   ");
                Sql.AppendLine("LEFT OUTER JOIN OrgPerson__Info OrgP ON Msg.MsgSrcId = OrgP.Id  And Msg.MsgSrcClsId = OrgP.ClsId  ");
                Sql.AppendLine("INNER JOIN B_ProjectDetails BP ON Msg.MsgID = BP.DocId  ");
                Sql.AppendLine("LEFT OUTER JOIN Message_Flow_Target MT ON Msg.MsgID = MT.MsgID  AND MF.FlowId = MT.FlowId  ");
                Sql.AppendLine("LEFT OUTER JOIN Person P ON P.PersonId = BP.ApplicantId  ");
                Sql.AppendLine("LEFT OUTER JOIN BP_Proposal_Status BPS ON BPS.ProposalID = BP.ProposalId  ");
                Sql.AppendLine("LEFT OUTER JOIN Record$Location RL On RL.LocationID= BP.CreatedOfficeId  ");
                Sql.AppendLine("WHERE MsgClsId = 6 AND MsgSubClsId = 1  AND Msg.MsgTypId = 3 AND Msg.MsgSubTypId = 0 ");
                Sql.AppendLine("AND MT.ResponderActive IN ('1', '2')  ");

                // ToSqlText doubles single quotes, so AB'12 becomes AB''12 inside the literal. The
                // % and _ wildcards are left as typed and widen the LIKE match.
                Sql.AppendLine("AND (BP.Fileno like '%" + ToSqlText(sFileNo) + "%' or BP.TempNo like '%" + ToSqlText(sFileNo) + "%')");

                Sql.AppendLine("Order By ProposalId DESC ");                

                dt = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(Sql.ToString());
               
            }
            else
            {
                int iMsgClsID = 3;
                int iMsgSubClsID = -1;
                bool blnIncludeAllMessages = true;
                string sSearchNumber = sFileNo;
                string sDocNumber = sFileNo;
                string sMsgStates = "1,2";
                dt = AutoDCR.SWC.BLL.VMsgDocument.GetMessageDocument(iMsgClsID, iMsgSubClsID, -1, -1, -1, -1, -1, "", "", "", sMsgStates, -1, -1, " ProposalInwardDate ", false, "", null, null, "", "", "", blnIncludeAllMessages, null, null, null, null, -1, -1, sSearchNumber, "ALL", sDocNumber, "", "", -1, -1, "", "", "", "", "", "", "", "", null, null, null, null, null, null, "=", AutoDCR.SWC.EL.Message.enMessageMode.Record, "", "", "", "", "", "", null, null, "");
            }
            return dt;

        }

        /// <summary>
        /// Produces month label/value pairs for one year: amounts are summed and rounded to two
        /// places per month, and labels come from the database function getMonthName. The
        /// configured organisation uses B_ProposalChallans rows with PaymentStatus 1 and no
        /// department filter. Others use BPTMC_TemplateChallan rows with ChallanStatus 1, filtered
        /// by AssignID, where an empty or non-numeric SelectedDept becomes NULL and returns no
        /// rows.
        /// </summary>
        private System.Data.DataTable GetBarData(string SelectedYear, string SelectedDept)
        {
            System.Data.DataTable dt = null;
            string sqlStr;
            if (Global.Config.GetConfigAPPValue("OrgShortName") == "LANTATRA")
            {
                sqlStr = "Select  dbo.[getMonthName](MONTH(ChallanDate)) as label, round(SUM(TotalAmountByAuthority),2) as value ";
                sqlStr = sqlStr + "from B_ProposalChallans where PaymentStatus=1 and  YEAR(ChallanDate)=" + ToSqlNumber(SelectedYear);
                sqlStr += " Group by MONTH(ChallanDate) Order by Month(ChallanDate)";
            }
            else
            {
                sqlStr = "Select  dbo.[getMonthName](MONTH(VerificationDate)) as label, round(SUM(TotalChallanAmount),2) as value ";
                sqlStr = sqlStr + " from BPTMC_TemplateChallan where ChallanStatus=1 and  YEAR(VerificationDate)=" + ToSqlNumber(SelectedYear) + " AND AssignID=" + ToSqlNumber(SelectedDept);
                sqlStr += " Group by MONTH(VerificationDate) Order by Month(VerificationDate)";
            }
            dt = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(sqlStr);
            return dt;
        }


        private System.Data.DataTable GetDonutData(string sOutputBy, string sStartDate, string sEndDate, string sSelectedDesignID, string sSelectedPersonID)
        {
            string sqlStr = "";
            System.Data.DataTable dt = null;

            // "Zone" counts proposals per location name. "Case" counts them per case type, with
            // the label taken from a subquery on Mst_ProposalMaster. Any other value leaves sqlStr
            // empty, and that empty text is still passed to GetCommonSql. Each variant counts only
            // state or status 1, 2 or 3, and the two organisation forms differ in source table and
            // in the column joined to the location.
            if (sOutputBy == "Zone")
            {

                if (Global.Config.GetConfigAPPValue("OrgShortName") == "LANTATRA")
                {
                    sqlStr = "SELECT  RL.LocationName as label,Count(Prop.ProposalID) as  value";
                    sqlStr += " From B_ProjectDetails Prop";
                    sqlStr += " Inner Join Message msg on msg.Msgid= Prop.Docid";
                    sqlStr += " Inner Join Record$Location RL on RL.LocationID =Prop.CreatedOfficeID";
                    sqlStr += " inner Join BP_Proposal_Status  BPS on BPS.ProposalID = Prop.ProposalID";
                    sqlStr += " LEFT Outer Join Person P on P.personID=dbo.getCurrentHolderID(Prop.DocID)";
                    sqlStr += " Left Outer Join Designation dgn1 on dgn1.DesignationID = P.DesignID";
                    sqlStr += " Where  msg.State in (1,2,3)";

                    // A value of "0" means no filter for person or designation. The person id is
                    // compared as quoted text and the designation id as a number.
                    if (sSelectedPersonID != "0")
                    {
                        sqlStr += " AND dbo.getCurrentHolderID(Prop.DocID)='" + ToSqlText(sSelectedPersonID) + "'";
                    }
                    if (sSelectedDesignID != "0")
                    {
                        sqlStr += " AND dgn1.DesignationID=" + ToSqlNumber(sSelectedDesignID);
                    }
                    // The range covers whole days by adding 00:00:00.000 to the start and
                    // 23:59:59.000 to the end. The same date given twice therefore counts what was
                    // received that day up to the last full second. The date text itself is passed
                    // as typed, for the database to parse.
                    sqlStr += " AND BPS.DocReceiveDate BETWEEN  '" + ToSqlText(sStartDate) + " 00:00:00.000' AND '" + ToSqlText(sEndDate) + " 23:59:59.000' ";
                    sqlStr += " Group by RL.LocationName";

                }
                else
                {
                    sqlStr = "SELECT  RL.LocationName as label,Count(Prop.ProposalID) as  value";
                    sqlStr += " From BPPMC_TemplateProposals Prop";
                    sqlStr += " Inner Join Record$Location RL on RL.LocationID =Prop.AreaCode";
                    sqlStr += " inner Join BP_Proposal_Status  BPS on BPS.ProposalID = Prop.ProposalID";
                    sqlStr += " LEFT Outer Join Person P on P.personID=dbo.getCurrentHolderID(Prop.DocID)";
                    sqlStr += " Left Outer Join Designation dgn1 on dgn1.DesignationID = P.DesignID";
                    sqlStr += " Where  Prop.ProposalStatus in (1,2,3)";
                    if (sSelectedPersonID != "0")
                    {
                        sqlStr += " AND dbo.getCurrentHolderID(Prop.DocID)='" + ToSqlText(sSelectedPersonID) + "'";
                    }
                    if (sSelectedDesignID != "0")
                    {
                        sqlStr += " AND dgn1.DesignationID=" + ToSqlNumber(sSelectedDesignID);
                    }
                    sqlStr += " AND BPS.DocReceiveDate BETWEEN  '" + ToSqlText(sStartDate) + " 00:00:00.000' AND '" + ToSqlText(sEndDate) + " 23:59:59.000' ";
                    sqlStr += " Group by RL.LocationName";
                }
            }
            else if (sOutputBy == "Case")
            {
                if (Global.Config.GetConfigAPPValue("OrgShortName") == "LANTATRA")
                {
                    sqlStr = "SELECT  (Select Name from Mst_ProposalMaster where EnumType=2 and EnumID = Prop.CaseType) as label,Count(Prop.ProposalID) as  value";

                    sqlStr += " From B_ProjectDetails Prop";
                    sqlStr += " Inner Join Message msg on msg.Msgid= Prop.Docid";
                    sqlStr += " inner Join BP_Proposal_Status  BPS on BPS.ProposalID = Prop.ProposalID";
                    sqlStr += " LEFT Outer Join Person P on P.personID=dbo.getCurrentHolderID(Prop.DocID)";
                    sqlStr += " Left Outer Join Designation dgn1 on dgn1.DesignationID = P.DesignID";
                    sqlStr += " Where  msg.State in (1,2,3)";

                    if (sSelectedPersonID != "0")
                    {
                        sqlStr += " AND dbo.getCurrentHolderID(Prop.DocID)='" + ToSqlText(sSelectedPersonID) + "'";
                    }
                    if (sSelectedDesignID != "0")
                    {
                        sqlStr += " AND dgn1.DesignationID=" + ToSqlNumber(sSelectedDesignID);
                    }
                    sqlStr += " AND BPS.DocReceiveDate BETWEEN  '" + ToSqlText(sStartDate) + " 00:00:00.000' AND '" + ToSqlText(sEndDate) + " 23:59:59.000' ";
                    // Grouping and ordering by CaseType puts the slices in case-type order rather
                    // than label order.
                    sqlStr += " Group by Prop.CaseType Order by Prop.CaseType";

                }
                else
                {
                    sqlStr = "SELECT  (Select Name from Mst_ProposalMaster where EnumType=2 and EnumID = Prop.CaseType) as label,Count(Prop.ProposalID) as  value";
                    sqlStr += " From BPPMC_TemplateProposals Prop";
                    sqlStr += " inner Join BP_Proposal_Status  BPS on BPS.ProposalID = Prop.ProposalID";
                    sqlStr += " LEFT Outer Join Person P on P.personID=dbo.getCurrentHolderID(Prop.DocID)";
                    sqlStr += " Left Outer Join Designation dgn1 on dgn1.DesignationID = P.DesignID";
                    sqlStr += " Where  Prop.ProposalStatus in (1,2,3)";

                    if (sSelectedPersonID != "0")
                    {
                        sqlStr += " AND dbo.getCurrentHolderID(Prop.DocID)='" + ToSqlText(sSelectedPersonID) + "'";
                    }
                    if (sSelectedDesignID != "0")
                    {
                        sqlStr += " AND dgn1.DesignationID=" + ToSqlNumber(sSelectedDesignID);
                    }
                    sqlStr += " AND BPS.DocReceiveDate BETWEEN  '" + ToSqlText(sStartDate) + " 00:00:00.000' AND '" + ToSqlText(sEndDate) + " 23:59:59.000' ";
                    sqlStr += " Group by Prop.CaseType Order by Prop.CaseType";
                }
            }
            dt = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(sqlStr);
            return dt;
        }

        /// <summary>
        /// Counts template proposals with status 1, 2 or 3 per location name over the whole table,
        /// with no date, person or designation filter. Unlike the other chart queries, it reads
        /// through Npgsql directly rather than GetCommonSql.
        /// </summary>
        private System.Data.DataTable GetPieData()
        {
            string sqlStr = "SELECT  RL.LocationName as label,Count(Prop.ProposalID) as  value";
            sqlStr += " From BPPMC_TemplateProposals Prop";
            sqlStr += " Inner Join Record$Location RL on RL.LocationID =Prop.AreaCode";
            sqlStr += " inner Join BP_Proposal_Status  BPS on BPS.ProposalID = Prop.ProposalID";
            sqlStr += " LEFT Outer Join Person P on P.personID=dbo.getCurrentHolderID(Prop.DocID)";
            sqlStr += " Left Outer Join Designation dgn1 on dgn1.DesignationID = P.DesignID";
            sqlStr += " Where  Prop.ProposalStatus in (1,2,3)";
            sqlStr += " Group by RL.LocationName";

            // Fill on a data adapter opens a closed connection for the read and closes it again
            // afterwards, so no explicit Open is needed before daBuildings.Fill.
            NpgsqlConnection conn = new NpgsqlConnection(Global.DataAccess.ConnectionString);
            NpgsqlCommand cmd = new NpgsqlCommand(sqlStr, conn);
            NpgsqlDataAdapter daBuildings = new NpgsqlDataAdapter(cmd);
            System.Data.DataTable dt = new System.Data.DataTable();
            daBuildings.Fill(dt);
            return dt;
        }

        private System.Data.DataTable GetDesignationsData()
        {
            // The designation list is fixed to the six ids written in the query and sorted by
            // name; it is not filtered by organisation.
            string sqlStr = "Select DesignationName, DesignationID from Designation " +
                            " where DesignationId in " +
                            "(6,7,8,11,23,29) Order by DesignationName";
            NpgsqlConnection conn = new NpgsqlConnection(Global.DataAccess.ConnectionString);
            NpgsqlCommand cmd = new NpgsqlCommand(sqlStr, conn);
            NpgsqlDataAdapter daBuildings = new NpgsqlDataAdapter(cmd);
            System.Data.DataTable dt = new System.Data.DataTable();
            daBuildings.Fill(dt);
            return dt;
        }

        private System.Data.DataTable getPersonListData(string DesignationID)
        {

            // The designation id is sent as a parameter. Replace in the SQL shows each $ in the
            // name as a space, the same cleanup the grid methods do in C#.
            string sqlStr = "Select Replace(Name,'$',' ') as PersonName, PersonId from Person where DesignID= @DesignID order by Name";
            NpgsqlConnection conn = new NpgsqlConnection(Global.DataAccess.ConnectionString);
            NpgsqlCommand cmd = new NpgsqlCommand(sqlStr, conn);
            cmd.Parameters.AddWithValue("@DesignID", Convert.ToInt32(DesignationID));
            NpgsqlDataAdapter daBuildings = new NpgsqlDataAdapter(cmd);
            System.Data.DataTable dt = new System.Data.DataTable();
            daBuildings.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string. Example: AB'12 becomes AB''12.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims the text, parses it as a 64-bit integer and returns its digits, or the literal
        /// NULL when parsing fails or the input is null. Example: " 42 " gives "42" and "4a" gives
        /// "NULL". In SQL, an = NULL comparison matches no rows.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value == null ? "" : value.Trim(), out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Keeps only the comma-separated items that parse as 64-bit integers and rejoins them with
        /// commas, or returns NULL when none survive. Example: "1, 2,x" gives "1,2" and "" gives
        /// "NULL", so an IN list is never left empty.
        /// </summary>
        private static string ToSqlNumberList(string values)
        {
            List<string> numbers = new List<string>();
            if (values != null)
            {
                foreach (string value in values.Split(','))
                {
                    long number;
                    if (long.TryParse(value.Trim(), out number)) numbers.Add(number.ToString());
                }
            }
            return numbers.Count > 0 ? string.Join(",", numbers) : "NULL";
        }

        /// <summary>
        /// Turns each DataRow into a dictionary keyed by column name and serialises the list,
        /// giving a JSON array of objects. Example: two rows with label and value columns give
        /// [{"label":...,"value":...},{...}], and an empty table gives []. Column names are unique
        /// within a DataTable, so Add never meets a duplicate key. A null table throws on Rows.
        /// </summary>
        public string ConvertDataTableTojSonString(System.Data.DataTable dataTable)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<Dictionary<string, object>> parentRow = new List<Dictionary<string, object>>();
            Dictionary<string, object> childRow;
            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                childRow = new Dictionary<string, object>();
                foreach (System.Data.DataColumn col in dataTable.Columns)
                {
                    childRow.Add(col.ColumnName, row[col]);
                }
                parentRow.Add(childRow);
            }
            // JavaScriptSerializer throws when the output exceeds its default MaxJsonLength, so a
            // very large table fails here rather than being truncated.
            return serializer.Serialize(parentRow);
        }

        #endregion


        #region Role Management
        /// <summary>
        /// Lists every role of the organisation whose id is passed in, rather than taken from the
        /// session. A non-numeric sOrgID, or any failure in the role lookup, returns the blank
        /// grid.
        /// </summary>
        [WebMethod()]
        public string GetRoleList(string sOrgID)
        {
            try
            {
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, I;
                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                I = XmlDocument.CreateElement("B");
                Body.AppendChild(I);
                FillRoleList(sOrgID, ref XmlDocument, ref I);
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
            finally
            {
            }
        }

        private void FillRoleList(string piOrgID, ref XmlDocument xmlDocument, ref XmlElement I)
        {
            XmlElement II;
            AutoDCR.SWC.Setup.BLL.Role oRL = new AutoDCR.SWC.Setup.BLL.Role();
            List<AutoDCR.SWC.Setup.EL.Role> objRoles = new List<AutoDCR.SWC.Setup.EL.Role>();
            objRoles = oRL.GetAllRoles(Convert.ToInt32(piOrgID));
            int iSerialNo = 1;
            if (objRoles != null)
            {
                foreach (AutoDCR.SWC.Setup.EL.Role objRole in objRoles)
                {
                    II = xmlDocument.CreateElement("I");
                    I.AppendChild(II);
                    II.SetAttribute("id", objRole.RoleID.ToString());
                    II.SetAttribute("SN", iSerialNo.ToString());
                    II.SetAttribute("D", objRole.DeptName.ToString());
                    II.SetAttribute("N", objRole.RoleName.ToString());
                    II.SetAttribute("RID", objRole.RoleID.ToString());
                    II.SetAttribute("DID", objRole.CreatedOfficeId.ToString());
                    II.SetAttribute("OrgID", objRole.OrgID.ToString());
                    II.SetAttribute("U", "Update");
                    iSerialNo++;
                }
            }
        }

        /// <summary>
        /// Uses the same skeleton as GetRoleList, but for the roles of one department, with only
        /// name, role id and created office id per row.
        /// </summary>
        [WebMethod()]
        public string GetDeptRoleList(int DeptID)
        {
            try
            {
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, B;
                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                B = XmlDocument.CreateElement("B");
                Body.AppendChild(B);
                FillDeptRoleList(DeptID, ref XmlDocument, ref B);
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
            finally
            {
            }
        }

        private void FillDeptRoleList(int DeptID, ref XmlDocument xmlDocument, ref XmlElement I)
        {
            XmlElement II;
            AutoDCR.SWC.Setup.BLL.Role oRL = new AutoDCR.SWC.Setup.BLL.Role();
            List<AutoDCR.SWC.Setup.EL.Role> objRoles = new List<AutoDCR.SWC.Setup.EL.Role>();
            objRoles = oRL.GetDeptRoles(DeptID);
            int iSerialNo = 1;
            if (objRoles != null)
            {
                foreach (AutoDCR.SWC.Setup.EL.Role objRole in objRoles)
                {
                    II = xmlDocument.CreateElement("I");
                    I.AppendChild(II);
                    II.SetAttribute("N", objRole.RoleName.ToString());
                    II.SetAttribute("RID", objRole.RoleID.ToString());
                    II.SetAttribute("DID", objRole.CreatedOfficeId.ToString());
                    iSerialNo++;
                }
            }
        }
        #endregion

        #region Work Process Configuration

        /// <summary>
        /// CreateXML must run before FillWorkFlowList, because it is what assigns B. The list is
        /// filled only when non-empty, so an empty result returns the skeleton grid with no rows.
        /// </summary>
        [WebMethod()]
        public string GetWorkFlowList()
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement B = null;
            try
            {
                AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition oBPM_Flows = new AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition();
                List<AutoDCR.SWC.Setup.EL.BPM_FlowDefinition> lstBPM_Flows = new List<AutoDCR.SWC.Setup.EL.BPM_FlowDefinition>();
                lstBPM_Flows = oBPM_Flows.GetWorkFlowList();
                XmlDocument = CreateXML(ref B);
                if (lstBPM_Flows.Count > 0)
                    FillWorkFlowList(lstBPM_Flows, ref XmlDocument, ref B);
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        private void FillWorkFlowList(List<AutoDCR.SWC.Setup.EL.BPM_FlowDefinition> objList, ref XmlDocument xmlDocument, ref XmlElement B)
        {
            XmlElement I;
            foreach (AutoDCR.SWC.Setup.EL.BPM_FlowDefinition objFlow in objList)
            {
                I = xmlDocument.CreateElement("I");
                I.SetAttribute("ID", objFlow.Id.ToString());
                I.SetAttribute("MOD", objFlow.ModuleName.ToString());
                I.SetAttribute("PRC", objFlow.ProcessName.ToString());
                // CreatedOn is formatted as day/month/year. The / in a custom format is replaced
                // by the current culture's date separator.
                I.SetAttribute("CDATE", objFlow.CreatedOn.ToString("dd/MM/yyyy"));
                B.AppendChild(I);
            }
        }

        /// <summary>
        /// Returns the approval steps of one rule, with an embedded layout, padded with blank steps
        /// up to StepNo. EnableSession is required here because BindLayout reads Session["OrgID"].
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetProcessFlowList(int RuleId, int StepNo)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement B = null;
            try
            {
                XmlDocument = CreateXML(ref B);

                AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps objHelper = new AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps();
                List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps> lstActivityFlow = new List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps>();
                lstActivityFlow = objHelper.GetTemplateFlowStepsList(RuleId, -1, false);

                // The rows are filled first, then the layout from BindLayout is spliced in by text
                // replacement. The Grid root is created without attributes, so its serialised
                // start tag is exactly <Grid>, and the layout becomes its first children, ahead of
                // the Cfg elements.
                FillProcessFlowList(lstActivityFlow, ref XmlDocument, ref B, StepNo);

                // Add layout to XML document before return.
                return XmlDocument.InnerXml.Replace("<Grid>", "<Grid>" + BindLayout());
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        /// <summary>
        /// Writes one row per stored step, numbering them 1, 2, 3 in list order whatever step
        /// number each item holds. len records how many blank steps are still needed to reach
        /// StepNo.
        /// </summary>
        private void FillProcessFlowList(List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps> objlist, ref XmlDocument xmlDocument, ref XmlElement B, int StepNo)
        {
            XmlElement I;
            int len = 0, len1 = 0;
            // Example: 2 stored steps and StepNo 5 give len 3, so the padding loop adds rows
            // numbered 3, 4 and 5. With StepNo 2 or less, nothing is added and no stored row is
            // removed.
            if (StepNo > objlist.Count)
            {
                len = StepNo - objlist.Count;
            }
            foreach (AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps objFlowSteps in objlist)
            {
                I = xmlDocument.CreateElement("I");
                I.SetAttribute("ID", objFlowSteps.Id.ToString());
                // Assigning len1 = len1 + 1 inside the argument both increments the counter and
                // passes the new value, so numbering starts at 1.
                I.SetAttribute("STPNO", Convert.ToString(len1 = len1 + 1));
                I.SetAttribute("DESIG", objFlowSteps.DesignationId.ToString());
                I.SetAttribute("REVW", objFlowSteps.CanSendReview.ToString());
                I.SetAttribute("APRV", objFlowSteps.CanApprove.ToString());
                I.SetAttribute("RTRN", objFlowSteps.CanReturn.ToString());
                I.SetAttribute("RJCT", objFlowSteps.CanReject.ToString());
                I.SetAttribute("ONHLD", objFlowSteps.CanKeepOnHold.ToString());
                I.SetAttribute("NXTPRC", objFlowSteps.CanForward.ToString());
                I.SetAttribute("RULID", objFlowSteps.RuleId.ToString());
                I.SetAttribute("CREAT", objFlowSteps.CanCreate.ToString());
                B.AppendChild(I);
            }

            if (len > 0)
            {
                do
                {
                    I = xmlDocument.CreateElement("I");
                    I.SetAttribute("ID", "");
                    I.SetAttribute("STPNO", Convert.ToString(len1 = len1 + 1));
                    I.SetAttribute("DESIG", "");
                    // A blank row is marked as the Create step only when it is numbered 1, which
                    // happens only when no step was stored. Later blank rows leave CREAT empty.
                    if (len1 == 1)
                        I.SetAttribute("CREAT", "1");
                    else
                        I.SetAttribute("CREAT", "");
                    I.SetAttribute("REVW", "");
                    I.SetAttribute("APRV", "");
                    I.SetAttribute("RTRN", "");
                    I.SetAttribute("RJCT", "");
                    I.SetAttribute("ONHLD", "");
                    I.SetAttribute("NXTPRC", "");
                    I.SetAttribute("RULID", "");
                    B.AppendChild(I);
                    len = len - 1;
                } while (len > 0);
            }
        }

        /// <summary>
        /// Builds the Cfg, Cols, Header and Toolbar markup for the process flow grid as one string.
        /// Action column headers come from the organisation's enum configuration, one Description
        /// per enWorkFlowSteps member. A member missing from that configuration leaves its column
        /// without header text.
        /// </summary>
        private string BindLayout()
        {
            System.Text.StringBuilder layoutString = new System.Text.StringBuilder();
            try
            {
                layoutString.AppendLine("<Cfg SuppressCfg='1' />");
                layoutString.AppendLine("<Cfg CalculateSelected='1' />");
                layoutString.AppendLine("<Cfg MaxVScroll='2000'/>"); //max 2000 rows

                layoutString.AppendLine("<Cols>");
                layoutString.AppendLine("<C Name='IsChecked' CanResize='0' CanSort='0' Width='20' Type='Bool' />");
                layoutString.AppendLine("<C Name='STPNO' CanResize='0' CanSort='0' Width='95' Align='Right' Type='Int' CanEdit='1' />");
                layoutString.AppendLine("<C Name='DESIG' IconAlign='Right' CanResize='1' CanSort='0' Width='150' RelWidth='150' Align='Left' CanEdit='1' Type='Enum' />	");
                layoutString.AppendLine("<C Name='CREAT' CanResize='1' CanSort='0' Width='70' Align='Center' CanEdit='0' Type='Bool' />	");
                layoutString.AppendLine("<C Name='REVW' CanResize='1' CanSort='0' Width='70' Align='Center' CanEdit='1' Type='Bool'/>	");
                layoutString.AppendLine("<C Name='APRV' CanResize='1' CanSort='0' Width='70' Align='Center' CanEdit='1' Type='Bool' OnClickSideCheck='' OnDblClickSideCheck='' />");
                layoutString.AppendLine("<C Name='RTRN' CanResize='1' CanSort='0' Width='70' Align='Center' CanEdit='1' Type='Bool' />	");
                layoutString.AppendLine("<C Name='RJCT' CanResize='0' CanSort='0' Width='70' Align='Center' CanEdit='1' Type='Bool' />	");
                layoutString.AppendLine("<C Name='ONHLD' CanResize='0' CanSort='0' Width='70' Align='Center' CanEdit='1' Type='Bool' />	");
                layoutString.AppendLine("<C Name='NXTPRC' CanResize='0' CanSort='0' Width='135' Align='Center' CanEdit='1' Type='Bool' Visible='0' Hidden='1' />");
                layoutString.AppendLine("<C Name='ID' CanResize='0' CanSort='0' Width='25' Visible='0' Hidden='1' Align='Left' Type='Int' />	");
                layoutString.AppendLine("<C Name='RULID' CanResize='0' CanSort='0' Width='25' Visible='0' Hidden='1' Align='Left' Type='Int' />	");
                layoutString.AppendLine("</Cols>	");

                // The Header tag is opened here and stays open across several AppendLine calls.
                // Each call's line break separates the attributes, and the tag is closed with />
                // just before the toolbar is added.
                layoutString.AppendLine("<Header  IsChecked='' IsCheckedToolTip='Select' IsCheckedClass='TGCheckHeader'");
                layoutString.AppendLine("STPNO='Approval Level' STPNOAlign='Center' NoEscape='1'	");
                layoutString.AppendLine("DESIG='Designation' DESIGAlign='Center'	");

                AutoDCR.SWC.Setup.BLL.Config_OrgEnumConfig oEnumConfig = new AutoDCR.SWC.Setup.BLL.Config_OrgEnumConfig();
                List<AutoDCR.SWC.Setup.EL.Config_OrgEnumConfig> lstWorkFlowSteps = new List<AutoDCR.SWC.Setup.EL.Config_OrgEnumConfig>();
                // Session["OrgID"] is read here, so this method needs to run inside a request that
                // has session state.
                lstWorkFlowSteps = oEnumConfig.GetOrgEnums(Convert.ToInt32(Session["OrgID"].ToString()), typeof(Global.Enums.enWorkFlowSteps));

                if (lstWorkFlowSteps.Count > 0)
                {
                    foreach (AutoDCR.SWC.Setup.EL.Config_OrgEnumConfig eConfig in lstWorkFlowSteps)
                    {
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Create)
                        {
                            layoutString.AppendLine("CREAT='" + eConfig.Description + "' CREATAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Review)
                        {
                            layoutString.AppendLine("REVW='" + eConfig.Description + "' REVWAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Approve)
                        {
                            layoutString.AppendLine("APRV='" + eConfig.Description + "' APRVAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Return)
                        {
                            layoutString.AppendLine("RTRN='" + eConfig.Description + "' RTRNAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Reject)
                        {
                            layoutString.AppendLine("RJCT='" + eConfig.Description + "' RJCTAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.OnHold)
                        {
                            layoutString.AppendLine("ONHLD='" + eConfig.Description + "' ONHLDAlign='Center'");
                        }
                        if (eConfig.MemberValue == (int)Global.Enums.enWorkFlowSteps.Forward)
                        {
                            layoutString.AppendLine("NXTPRC='" + eConfig.Description + "' NXTPRCAlign='Center'");
                        }
                    }
                }
                layoutString.AppendLine(" /><Toolbar Cells='Reload'  Styles='2' CanFocus='0'></Toolbar>");
            }
            catch (Exception)
            {
            }
            return layoutString.ToString();
        }


        /// <summary>
        /// Lists the flow conditions of one definition. The lookup is restricted to RuleId when it
        /// is positive, and -1 is passed otherwise. An empty list returns the bare skeleton.
        /// </summary>
        [WebMethod()]
        public string GetConditionsList(int DefinationId, int RuleId)
        {
            XmlDocument XmlDocument = new XmlDocument();
            XmlElement B = null;
            try
            {
                AutoDCR.SWC.Setup.BLL.BPM_FlowConditions objHelper = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                List<AutoDCR.SWC.Setup.EL.BPM_FlowConditions> lstConditions = new List<AutoDCR.SWC.Setup.EL.BPM_FlowConditions>();
                XmlDocument = CreateXML(ref B);
                if (RuleId > 0)
                {
                    lstConditions = objHelper.GetTemplateFlowConditionList(DefinationId, RuleId);
                }
                else
                {
                    lstConditions = objHelper.GetTemplateFlowConditionList(DefinationId, -1);
                }
                if (lstConditions.Count > 0) FillConditionsList(lstConditions, ref XmlDocument, ref B);

                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        private void FillConditionsList(List<AutoDCR.SWC.Setup.EL.BPM_FlowConditions> objlist, ref XmlDocument xmlDocument, ref XmlElement B)
        {
            XmlElement I;
            foreach (AutoDCR.SWC.Setup.EL.BPM_FlowConditions objFlowCondition in objlist)
            {
                I = xmlDocument.CreateElement("I");
                I.SetAttribute("ID", objFlowCondition.Id.ToString());
                // An empty RuleText shows a fixed placeholder sentence instead of an empty cell.
                if (objFlowCondition.RuleText.ToString() == string.Empty) { I.SetAttribute("DEF", "No Condition is available"); }
                else
                    I.SetAttribute("DEF", objFlowCondition.RuleText.ToString());
                I.SetAttribute("RULE", objFlowCondition.Rules.ToString());
                I.SetAttribute("STP", objFlowCondition.NoOfSteps.ToString());
                // A condition still in Create status shows a Publish link and keeps its step count
                // editable. Any other status shows Published, uses the Group class and locks the
                // STP cell. HSTS keeps the raw status number for the client.
                if (objFlowCondition.Status == (int)Global.Enums.enWorkFlowStatus.Create)
                {
                    I.SetAttribute("STS", "Publish");
                    I.SetAttribute("STSClass", "alinkBold");
                    I.SetAttribute("STPToolTip", "Edit No. Of Steps now.");
                }
                else
                {
                    I.SetAttribute("STS", "Published");
                    I.SetAttribute("STSClass", "Group");
                    I.SetAttribute("STPCanEdit", "0");
                    I.SetAttribute("STPToolTip", "You can not edit No. Of Steps now.");
                }
                I.SetAttribute("HSTS", objFlowCondition.Status.ToString());
                I.SetAttribute("ISActive", objFlowCondition.IsActive.ToString());

                I.SetAttribute("SV", "Save");
                I.SetAttribute("SVClass", "alinkBold");
                B.AppendChild(I);
            }
        }

        #endregion Work Process Configuration


        #region  Document Number Config Methods

        /// <summary>
        /// Lists document number configurations for a process, with the org id read through
        /// Global.Config.GetSession. An lsDoc of 0 or less skips the lookup, leaving an empty list
        /// and an empty grid.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetDocumentNumberList(int lsDoc)
        {
            try
            {
                int orgid = Convert.ToInt32(Global.Config.GetSession(Global.Config.enConfigKeys.OrgId));
                List<AutoDCR.SWC.Setup.EL.CnfgDocumentNumber> objCnfgDocumentnumber = new List<AutoDCR.SWC.Setup.EL.CnfgDocumentNumber>();
                AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber oCnfgDocNo = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();
                if (lsDoc > 0)
                    objCnfgDocumentnumber = oCnfgDocNo.GetDocumentListByProcess(lsDoc, orgid);
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement B = null;
                XmlDocument = CreateXML(ref B);
                if (objCnfgDocumentnumber.Count > 0) FillDocumentNumberList(objCnfgDocumentnumber, ref XmlDocument, ref B);

                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        /// <summary>
        /// Writes each configuration as one main row, followed by extra rows for its second and
        /// later count strings. The main row's other columns get a RowSpan equal to the number of
        /// count strings, so they cover those extra rows. Example: three count strings give a main
        /// row with the first ATTR/CNT and RowSpan 3, then two rows holding only ATTR and CNT.
        /// </summary>
        private void FillDocumentNumberList(List<AutoDCR.SWC.Setup.EL.CnfgDocumentNumber> objlist, ref XmlDocument xmlDocument, ref XmlElement B)
        {
            XmlElement I, I2;
            AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber oCnfgDocNo;
            List<AutoDCR.SWC.Setup.EL.CnfgDocumentCount> docStringCount;

            foreach (AutoDCR.SWC.Setup.EL.CnfgDocumentNumber objDocumentnumber in objlist)
            {
                I = xmlDocument.CreateElement("I");
                B.AppendChild(I);

                oCnfgDocNo = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();
                docStringCount = new List<AutoDCR.SWC.Setup.EL.CnfgDocumentCount>();
                // One GetDocumentNumberList lookup is made per configuration. With no count
                // strings, the row shows ATTR "-" and CNT "0" and gets no RowSpan attributes.
                docStringCount = oCnfgDocNo.GetDocumentNumberList(objDocumentnumber.ID);
                if (docStringCount.Count > 0)
                {
                    for (int i = 0; i <= docStringCount.Count - 1; i++)
                    {
                        if (docStringCount.Count > 1 && i > 0)
                        {
                            I2 = xmlDocument.CreateElement("I");

                            I2.SetAttribute("ATTR", docStringCount[i].DocumentString);
                            I2.SetAttribute("CNT", docStringCount[i].CurrentCount.ToString());
                            B.AppendChild(I2);
                        }
                        else
                        {
                            I.SetAttribute("ATTR", docStringCount[i].DocumentString);
                            I.SetAttribute("CNT", docStringCount[i].CurrentCount.ToString());
                        }
                    }
                    I.SetAttribute("DTRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("IDRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("DTIDRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("NUMFRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("CPYRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("STSRowSpan", docStringCount.Count.ToString());
                    I.SetAttribute("DOCSTSRowSpan", docStringCount.Count.ToString());
                }
                else
                {
                    I.SetAttribute("ATTR", "-");
                    I.SetAttribute("CNT", "0");
                }
                I.SetAttribute("DT", objDocumentnumber.DocumentTypeName.ToString());
                I.SetAttribute("ID", objDocumentnumber.ID.ToString());
                I.SetAttribute("DTID", objDocumentnumber.DocumentTypeID.ToString());
                // An empty DocString shows Create in NUMF and Copy in CPY. The status branch below
                // overwrites CPY for every non-draft configuration, so Copy remains only on
                // drafts.
                if (objDocumentnumber.DocString != string.Empty)
                {
                    I.SetAttribute("NUMF", objDocumentnumber.DocString);
                }
                else
                {
                    I.SetAttribute("NUMF", "Create");
                    I.SetAttribute("CPY", "Copy");
                }

                // A draft shows STS "-". Any other status shows its name. A deactivated
                // configuration offers Activate only when IsDocReadyToUpdate returns true;
                // otherwise it gets the inactive style and CPY "-". Every remaining status is
                // treated as active: it offers Deactivate, and NUMF is locked when InUse is true.
                if (Convert.ToInt32(objDocumentnumber.DocStatus) != (int)Global.Enums.enDocStatus.Draft)
                {
                    I.SetAttribute("STS", objDocumentnumber.DocStatus.ToString());
                    if (objDocumentnumber.DocStatus.GetHashCode() == (int)Global.Enums.enDocStatus.DeActived)
                    {
                        if (IsDocReadyToUpdate(objDocumentnumber.DocID))
                        {
                            I.SetAttribute("CPY", "Activate");
                            I.SetAttribute("DOCSTS", objDocumentnumber.DocStatus.GetHashCode().ToString());
                        }
                        else
                        {
                            I.SetAttribute("STSClass", "WBSInActiveItemStyle");
                            I.SetAttribute("CPY", "-");
                        }
                        I.SetAttribute("NUMFClass", "");
                    }
                    else
                    {
                        I.SetAttribute("STSClass", "WBSActiveItemStyle");
                        I.SetAttribute("CPY", "Deactivate");
                        I.SetAttribute("DOCSTS", objDocumentnumber.DocStatus.GetHashCode().ToString());
                        if (objDocumentnumber.InUse == true)
                        {
                            I.SetAttribute("NUMFCanEdit", "0");
                        }
                    }
                }
                else
                    I.SetAttribute("STS", "-");
            }
        }

        /// <summary>
        /// Returns true when GetDocumentSeries for iDocId, called with an empty string and -1 as
        /// the other arguments, yields an entity whose ID is 0. Any other ID gives false.
        /// </summary>
        private bool IsDocReadyToUpdate(int iDocId)
        {
            bool isReady = false;
            AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber oCnfgDocNo = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();
            AutoDCR.SWC.Setup.EL.CnfgDocumentNumber oDocNo = new AutoDCR.SWC.Setup.EL.CnfgDocumentNumber();
            oDocNo = oCnfgDocNo.GetDocumentSeries(iDocId, "", -1);
            if (oDocNo.ID == 0)
                isReady = true;
            return isReady;
        }

        /// <summary>
        /// Loads the configuration, then passes that same entity to GetDocNumberAttributes before
        /// its DocumentNumberList is read, so the two calls must stay in this order. The grid gets
        /// one row per attribute. Any failure, including a null list, returns the blank grid.
        /// </summary>
        [WebMethod()]
        public string GetDocumentSeriesList(int DocNmConfigID)
        {
            try
            {
                AutoDCR.SWC.Setup.EL.CnfgDocumentNumber ConfigDocNumberEl = new AutoDCR.SWC.Setup.EL.CnfgDocumentNumber();
                AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber ConfigDocNumberBLL = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();

                ConfigDocNumberEl = ConfigDocNumberBLL.GetDocNumberDetails(DocNmConfigID);
                ConfigDocNumberBLL.GetDocNumberAttributes(ConfigDocNumberEl.ID, ConfigDocNumberEl);

                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, I;
                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                I = XmlDocument.CreateElement("B");
                Body.AppendChild(I);
                if (ConfigDocNumberEl.DocumentNumberList.Count > 0) FillDocumentSeriesList(ConfigDocNumberEl, ref XmlDocument, ref I);
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        private void FillDocumentSeriesList(AutoDCR.SWC.Setup.EL.CnfgDocumentNumber ConfigDocNumberEL, ref XmlDocument xmlDocument, ref XmlElement B)
        {
            XmlElement I;
            foreach (AutoDCR.SWC.Setup.EL.CnfgDocNumberAttributes objConfigAttributes in ConfigDocNumberEL.DocumentNumberList)
            {
                I = xmlDocument.CreateElement("I");
                B.AppendChild(I);
                I.SetAttribute("PRFX", objConfigAttributes.Prefix);
                I.SetAttribute("ATTR", objConfigAttributes.AttributeName);
                I.SetAttribute("SFX", objConfigAttributes.Suffix);
                I.SetAttribute("SPTR", objConfigAttributes.Separator.ToString());
                I.SetAttribute("DISP", objConfigAttributes.Display.GetHashCode().ToString());
                I.SetAttribute("ORDR", objConfigAttributes.SortOrder.ToString());
                I.SetAttribute("NSRS", objConfigAttributes.NewSeries.GetHashCode().ToString());
                // The exact name "Serial Number" gets an empty, text-typed, non-editable NSRS
                // cell, overriding the NewSeries value written above. Every row also gets DEL "1".
                if (objConfigAttributes.AttributeName == "Serial Number")
                {
                    I.SetAttribute("NSRS", "");
                    I.SetAttribute("NSRSType", "Text");
                    I.SetAttribute("NSRSCanEdit", "0");
                }
                I.SetAttribute("ABBR", objConfigAttributes.AttributeAbbreviation);
                I.SetAttribute("ATTRID", objConfigAttributes.AttributeID.ToString());
                I.SetAttribute("ID", objConfigAttributes.ID.ToString());
                I.SetAttribute("DEL", "1");
            }
        }

        #endregion Document Number Config Methods

        #region Message Form service calls

        /// <summary>
        /// Returns the plan-sanction document checklist of a proposal as grid rows, one per
        /// DataTable row, with seven columns copied as text. The Head element follows Body inside
        /// Grid. A non-numeric sProposalID, or a failing lookup, returns the blank grid.
        /// </summary>
        [WebMethod()]
        public string DocumentsListService(string LinkServiceId, string sProposalID)
        {
            try
            {
                XmlElement I;
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, B, Head;

                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                Head = XmlDocument.CreateElement("Head");
                Grid.AppendChild(Head);
                B = XmlDocument.CreateElement("B");
                Body.AppendChild(B);

                System.Data.DataTable dtFitems = null;
                int iDCount = 0;
                AutoDCR.SWC.Setup.BLL.NT_DocumentMaster oDocumentMaster = new AutoDCR.SWC.Setup.BLL.NT_DocumentMaster();
                AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept enumIssueDept;
                if (LinkServiceId == "0")
                {
                    enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.CDB;
                }
                else if (LinkServiceId == "1")
                {
                    enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.TPD;
                }
                else
                {
                    enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;
                }
                enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;
                dtFitems = oDocumentMaster.GetDocumentCheckList(AutoDCR.SWC.Setup.EL.NT_DocumentMaster.CaseType.All,
                    AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enDocumentType.PlanSanction,
                    Convert.ToInt32(sProposalID), enumIssueDept, false, 0, AutoDCR.SWC.Setup.EL.NT_DocumentMaster.DocumentGroup.All,
                    -1, "  NTDM.DocumentID, DocumentGroupID, SortID ", SortDirection.Ascending,
                    false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);

                for (iDCount = 0; iDCount < dtFitems.Rows.Count; iDCount++)
                {
                    I = XmlDocument.CreateElement("I");

                    // Values are copied with ToString, so a database null becomes an empty
                    // attribute, since DBNull.ToString returns an empty string.
                    I.SetAttribute("documentID", dtFitems.Rows[iDCount]["DocumentID"].ToString());
                    I.SetAttribute("documentName", dtFitems.Rows[iDCount]["DocumentName"].ToString());
                    I.SetAttribute("docDescription", dtFitems.Rows[iDCount]["DocDescription"].ToString());
                    I.SetAttribute("status", dtFitems.Rows[iDCount]["Status"].ToString());
                    I.SetAttribute("typeOfForm", dtFitems.Rows[iDCount]["TypeOfForm"].ToString());
                    I.SetAttribute("formPath", dtFitems.Rows[iDCount]["FormPath"].ToString());
                    I.SetAttribute("otherLang_Name", dtFitems.Rows[iDCount]["OtherLang_Name"].ToString());
                    B.AppendChild(I);
                }
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }


        [WebMethod()]
        public string getFilterDocuments(string sProposalID)
        {
            try
            {
                XmlElement I;
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, B, Head;

                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                Head = XmlDocument.CreateElement("Head");
                Grid.AppendChild(Head);
                B = XmlDocument.CreateElement("B");
                Body.AppendChild(B);

                System.Data.DataTable dtFitems = null;

                sProposalID = "2";
                int iDCount = 0;
                AutoDCR.SWC.Setup.BLL.NT_DocumentMaster oDocumentMaster = new AutoDCR.SWC.Setup.BLL.NT_DocumentMaster();
                dtFitems = oDocumentMaster.GetDocumentCheckList(AutoDCR.SWC.Setup.EL.NT_DocumentMaster.CaseType.All,
                    AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enDocumentType.PlanSanction,
                    Convert.ToInt32(sProposalID), AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None, false, 0, AutoDCR.SWC.Setup.EL.NT_DocumentMaster.DocumentGroup.All,
                    -1, "  NTDM.DocumentID, DocumentGroupID, SortID ", SortDirection.Ascending,
                    false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);

                I = XmlDocument.CreateElement("I");
                B.AppendChild(I);
                return XmlDocument.InnerXml;
            }
            catch (Exception)
            {
                return GetTGBlank();
            }
        }

        private string GetDocumentsList(string ID, System.Data.DataTable tbl)
        {
            string sDocs = string.Empty;
            if (tbl.Rows.Count > 0)
            {
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    if (ID == Convert.ToString(tbl.Rows[i]["DocumentID"]))
                    {
                        if (sDocs == string.Empty)
                        {
                            sDocs = Convert.ToString(tbl.Rows[i]["DocumentName"]);
                        }
                        else
                        {
                            sDocs = sDocs + ";" + Convert.ToString(tbl.Rows[i]["DocumentName"]);
                        }
                    }
                }
            }
            return sDocs;
        }

        /// <summary>
        /// Runs the same checklist query as DocumentsListService but returns every column as JSON
        /// through ConvertDataTableTojSonString. There is no catch here, so a non-numeric
        /// sProposalID reaches the caller as a service error.
        /// </summary>
        [WebMethod()]
        public string GetDocumentList(string LinkServiceId, string sProposalID)
        {
            System.Data.DataTable dtFitems = null;
            AutoDCR.SWC.Setup.BLL.NT_DocumentMaster oDocumentMaster = new AutoDCR.SWC.Setup.BLL.NT_DocumentMaster();
            AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept enumIssueDept;
            if (LinkServiceId == "0")
            {
                enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.CDB;
            }
            else if (LinkServiceId == "1")
            {
                enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.TPD;
            }
            else
            {
                enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;
            }
            enumIssueDept = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;
            dtFitems = oDocumentMaster.GetDocumentCheckList(AutoDCR.SWC.Setup.EL.NT_DocumentMaster.CaseType.All,
                AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enDocumentType.PlanSanction,
                Convert.ToInt32(sProposalID), enumIssueDept, false, 0, AutoDCR.SWC.Setup.EL.NT_DocumentMaster.DocumentGroup.All,
                -1, "  NTDM.DocumentID, DocumentGroupID, SortID ", SortDirection.Ascending,
                false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
            string strJSON = ConvertDataTableTojSonString(dtFitems);
            return strJSON;
        }

        /// <summary>
        /// Lists every location of the configured Ward_Type for iOrgId, ordered by option level and
        /// then name. IsChecked is 1 where the post mappings already contain that location. The org
        /// id comes from the argument, not the session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string LoadWardList(int iOrgId, int iPostID, int iDeptId, int plDesignId)
        {
            try
            {
                // Get the ward type. 
                string iWardType = "";
                int totCount = 0;

                iWardType = Global.Config.GetConfigValue("Ward_Type");

                XmlElement I;
                XmlDocument XmlDocument = new XmlDocument();
                XmlElement Grid, Body, B, Head;

                Grid = XmlDocument.CreateElement("Grid");
                XmlDocument.AppendChild(Grid);
                Grid.AppendChild(GetTGKey(XmlDocument));
                Body = XmlDocument.CreateElement("Body");
                Grid.AppendChild(Body);
                Head = XmlDocument.CreateElement("Head");
                Grid.AppendChild(Head);
                B = XmlDocument.CreateElement("B");
                Body.AppendChild(B);


                AutoDCR.SWC.Setup.BLL.VRecordLocation objVRecordLocation = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                List<AutoDCR.SWC.Setup.EL.VRecordLocation> CR = new List<AutoDCR.SWC.Setup.EL.VRecordLocation>();
                CR = objVRecordLocation.GetLocations(iOrgId, "", iWardType, AutoDCR.SWC.Setup.EL.VRecordLocation.GROUP_TYPE.All, "", "", false, "", "",
                    "R$LOPT.OptLevel,Loc.LocationName", true, "", false, "", -1, 0);

                AutoDCR.SWC.BLL.Mst_PostOfficeMapping objOfficeMapping = new AutoDCR.SWC.BLL.Mst_PostOfficeMapping();
                List<AutoDCR.SWC.EL.Mst_PostOfficeMapping> CF = new List<AutoDCR.SWC.EL.Mst_PostOfficeMapping>();
                CF = objOfficeMapping.getListPOst(iDeptId, plDesignId, -1, "", iPostID);
                foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objRecordLocation in CR)
                {
                    I = XmlDocument.CreateElement("I");

                    I.SetAttribute("ID", Convert.ToString(objRecordLocation.LocationID));
                    I.SetAttribute("WDLST", Convert.ToString(objRecordLocation.LocationName));
                    // isChecked scans the whole mapping list for each location, so the work grows
                    // with locations times mappings. Its short result is written as "0" or "1".
                    totCount = isChecked(CF, objRecordLocation.LocationID);
                    I.SetAttribute("IsChecked", totCount.ToString());
                    B.AppendChild(I);
                }
                return XmlDocument.InnerXml;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                return GetTGBlank();
            }
        }

        /// <summary>
        /// Returns 1 as soon as a mapping's OfficeId equals locationId, and 0 when none does,
        /// including for an empty list.
        /// </summary>
        private short isChecked(List<AutoDCR.SWC.EL.Mst_PostOfficeMapping> objMst_PostOfficeMappingEL, int locationId)
        {
            short iIsChecked = 0;
            foreach (AutoDCR.SWC.EL.Mst_PostOfficeMapping objMst_PostOfficeMapping in objMst_PostOfficeMappingEL)
            {
                if (locationId == objMst_PostOfficeMapping.OfficeId)
                {
                    iIsChecked = 1;
                    return iIsChecked;
                }
            }
            return iIsChecked;
        }

        #endregion

    }
}
