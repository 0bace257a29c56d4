/*
 * Lets an administrator load a role's entitlement tree for a department, tick or untick its
 * entries, reorder modules and save the result through the RoleMapping business layer. The first
 * request reads the role and page ids from the query string, fills the department list and builds
 * the tree. Later requests arrive either as postbacks or as RadAjaxManager2 requests, whose
 * argument string picks rebuild, clear, reorder or save. CreateRoot rebuilds the tree from the
 * role id in hidRoleId and the chosen department. saveAccessTree walks the same tree and turns
 * each node's attributes and check state into mapping rows. State between requests lives in view
 * state, the hidden fields and the session's OrgID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using AutoDCR.SWC.Global;

using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.SetRoleEntitlement
{
    public partial class RoleEnt : System.Web.UI.Page
    {
        /// <summary>
        /// Comma-prefixed id lists rebuilt by IsAccessCreated; as instance fields they last only
        /// for the current request, since each request gets a new page object.
        /// </summary>
        string sMPFTemplateId;
        string sSOTemplateId;
        string sMPFId;
        string sSOId;

        /// <summary>
        /// Organisation id read from Session["OrgID"] at the start of every request; fillDepartment
        /// depends on it being set first.
        /// </summary>
        int iOrgID = 0;
        protected HtmlForm frmRoles;
        protected Panel pnlForm;
        protected HtmlButton btnReset;
        protected HtmlSelect cboDepartment;
        protected HtmlButton btnMoveComponentUp;
        protected HtmlButton btnMoveComponentDown;
        protected RadSplitter RadSplitter11;
        protected RadPane RadPane11;
        protected RadSplitBar RadSplitBar2;
        protected RadPane RADLeftPaneRc1;
        protected Label lblRoleName;
        protected RadTreeView RadTreeACL;
        protected Label lblKey;
        protected Label lblKeys;
        protected RadScriptManager RadScriptManager1;
        protected RadAjaxManager RadAjaxManager2;
        protected RadAjaxLoadingPanel radLoadingPanel;
        protected RadWindowManager RadWindowManager1;
        protected RadWindow UserListDialog;
        protected HtmlGenericControl divLoading;
        protected HiddenField hdnNodeAttr;
        protected HiddenField hdnMenuStatus;
        protected HiddenField hidAlert;
        protected HiddenField hdnSelectedEntRow;
        protected HiddenField hdnSelectedRoleRow;
        protected HiddenField hdnKPStatus;
        protected HiddenField hidType;
        /// <summary>
        /// Holds the value of the node last expanded or collapsed, and "0" right after the root is
        /// rebuilt.
        /// </summary>
        protected HiddenField hidParent;
        /// <summary>
        /// Set once, on the first request, to "RoleWiseUsers.aspx".
        /// </summary>
        protected HiddenField hidURL;
        protected HiddenField hidID;
        /// <summary>
        /// Role whose entitlements are shown and saved; CreateRoot, saveAccessTree and
        /// IsAccessCreated all parse it with Convert.ToInt32, so it must hold integer text when
        /// they run.
        /// </summary>
        protected HiddenField hidRoleId;
        protected HiddenField hdnRoleName;
        protected HiddenField hdnNodeClick;
        protected LinkButton lnkSubmit;
        protected LinkButton lnkSave;
        protected RadCodeBlock RadCodeBlock1;
        /// <summary>
        /// The ViewState key is suffixed with this page's ClientID. Reading before the setter has
        /// run throws, because the missing entry is null and ToString is called on it; Page_Load
        /// sets it on the first request and view state carries it across postbacks.
        /// </summary>
        private int RoleID
        {
            get { return Convert.ToInt32(ViewState["RoleID" + this.ClientID].ToString()); }
            set { ViewState["RoleID" + this.ClientID] = value; }
        }
        /// <summary>
        /// Stored the same way as RoleID, with the same rule that it must be set before it is read.
        /// </summary>
        private int PageID
        {
            get { return Convert.ToInt32(ViewState["PageID" + this.ClientID].ToString()); }
            set { ViewState["PageID" + this.ClientID] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
            // Read on every request, postbacks included; a missing OrgID session entry makes this
            // line throw.
            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
            // Only the first request fills the list and tree; postbacks keep them from view state,
            // so the user's checks and moves are not overwritten by a reload.
            if (!Page.IsPostBack)
            {
                // A missing query value gives 0; a value that is not an integer makes
                // Convert.ToInt32 throw.
                RoleID = Request.QueryString["rId"] == null ? 0 : Convert.ToInt32(Request.QueryString["rId"]);
                PageID = Request.QueryString["pId"] == null ? 0 : Convert.ToInt32(Request.QueryString["pId"]);
                // The department list is filled before CreateRoot, which reads
                // cboDepartment.Value.
                fillDepartment();
                CreateRoot();
                hidURL.Value = "RoleWiseUsers.aspx";
            }
        }

        #region cboDepartment
        /// <summary>
        /// Rebuilds the department drop-down for the current organisation, with department names as
        /// text and their ids as values, topped by a placeholder item.
        /// </summary>
        private void fillDepartment()
        {
            cboDepartment.Items.Clear();
            AutoDCR.SWC.Setup.BLL.Department objdepartment = new AutoDCR.SWC.Setup.BLL.Department();
            List<AutoDCR.SWC.Setup.EL.Department> objList = new List<AutoDCR.SWC.Setup.EL.Department>();
            objList = objdepartment.GetDepartments(iOrgID, "", "", "", "", "", "", "", "", "DeptName", true, "");
            if (objList.Count > 0)
            {
                // The counter tracks the index of the item just added, which matches because the
                // list was cleared above; the third department is added at index 2 and gets its
                // DepartmentID as value.
                int i = 0;
                foreach (AutoDCR.SWC.Setup.EL.Department objdep1 in objList)
                {
                    cboDepartment.Items.Add(objdep1.DepartmentName);
                    cboDepartment.Items[i++].Value = Convert.ToString(objdep1.DepartmentID);
                }
            }
            // The placeholder goes in after the loop at index 0, shifting departments down one:
            // departments 10 HR and 20 IT end up as placeholder/0, HR/10, IT/20. With no
            // departments only the placeholder remains, and its value 0 is what the later
            // Convert.ToInt32(cboDepartment.Value) calls receive.
            cboDepartment.Items.Insert(0, "---Department---");
            cboDepartment.Items[0].Value = "0";
        }
        #endregion

        #region RadTreeACL_Events
        protected void RadTreeACL_NodeCollapse(object o, RadTreeNodeEventArgs e)
        {
            // The node's children are removed, so after a collapse it has none on the server until
            // something adds them again.
            e.Node.Nodes.Clear();
            // Clearing the old selection first leaves the collapsed node as the only selected one,
            // which MoveComponentUp and MoveComponentDown act on.
            if (RadTreeACL.SelectedNode != null) RadTreeACL.SelectedNode.Selected = false;
            e.Node.Selected = true;
            hidParent.Value = e.Node.Value;
        }

        /// <summary>
        /// Does the same as the collapse handler, except that it does not clear the previous
        /// selection first.
        /// </summary>
        protected void RadTreeACL_NodeExpand(object o, RadTreeNodeEventArgs e)
        {
            e.Node.Nodes.Clear();
            e.Node.Selected = true;
            hidParent.Value = e.Node.Value;
        }
        #endregion
        #region Tree Function

        /// <summary>
        /// Dispatches client AJAX calls by exact, case-sensitive argument text; an unrecognised
        /// argument falls to default and does nothing. The save branch reports the boolean result
        /// of saveAccessTree through a radalert script.
        /// </summary>
        protected void RadAjaxManager2_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            switch (e.Argument)
            {
                case "saveModule":
                    bool bResult = false;
                    bResult = saveAccessTree();
                    if (bResult)
                        RadAjaxManager2.ResponseScripts.Add("radalert('Entitlement saved successfully.', 330, 100, 'Save', null,null);");
                    else
                        RadAjaxManager2.ResponseScripts.Add("radalert('Error!! Please contact Admin', 330, 100, 'Error Occurred', null,null);");
                    break;
                case "CreateRoot":
                    {
                        CreateRoot();
                        break;
                    }
                case "Clear":
                    {
                        Clear();
                        break;
                    }
                case "MoveComponentUp":
                    {
                        MoveComponentUp();
                        break;
                    }
                case "MoveComponentDown":
                    {
                        MoveComponentDown();
                        break;
                    }
                default: break;
            }
        }

        /// <summary>
        /// After this hidRoleId is empty, so CreateRoot would throw on Convert.ToInt32 and
        /// saveAccessTree would log and return false until a role id is set again.
        /// </summary>
        private void Clear()
        {
            hidRoleId.Value = "";
            RadTreeACL.UncheckAllNodes();
        }

        /// <summary>
        /// Writes the whole tree for the role in hidRoleId as mapping rows and returns false if any
        /// save returned 0 or anything threw. Each node with a positive Id is saved exactly once:
        /// checked F and O rows get ExecutionType 1, unchecked F and O rows get 0, and an unchecked
        /// S row takes ExecutionType from its attribute. Checked S nodes and nodes of any other
        /// type get 1 if checked and 0 if not. Nodes with Id 0 or less, such as the root, are never
        /// saved.
        /// </summary>
        private bool saveAccessTree()
        {
            int riRoleID;
            int riItemID;
            bool result = true;
            string sURL = "";
            string sName = "";
            int iParentID = 0;

            try
            {
                // Parsed inside the try, so an empty or non-numeric role id is logged and becomes
                // a false result instead of an exception.
                riRoleID = Convert.ToInt32(hidRoleId.Value);
                AutoDCR.SWC.Setup.BLL.RoleMapping objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                AutoDCR.SWC.Setup.EL.RoleMapping objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                int i = 0;
                // Called once, with the role id and 0, before any row is written.
                objEntitlement1.DeleteRoleMapping(riRoleID, 0);

                // iParentID and i carry across iterations: i counts M nodes with a positive Id and
                // becomes SequenceNo of every row, and iParentID is the id returned for the latest
                // row saved with ParentId 0. Example, for nodes listed as root, module A, checked
                // view V1, module B: the root resets iParentID to 0 and is skipped, and A is saved
                // with i 1 and ParentId 0. A's returned id, say 101, becomes iParentID, V1 is
                // saved with ParentId 101 and SequenceNo 1, and B resets to 0 and is saved with i
                // 2.
                foreach (RadTreeNode oParentNode in RadTreeACL.GetAllNodes())
                {
                    // Each module node starts a new group: with iParentID back at 0, the next row
                    // saved takes ParentId 0, and its returned id becomes the parent for the rows
                    // after it.
                    if (oParentNode.Attributes["Type"].ToUpper() == "M")
                    {
                        iParentID = 0;

                    }

                    // Evaluated for every node with its ParentId attribute. The answer only
                    // changes the row written for a checked F node with a positive Id, which gets
                    // IsControlSelected 2 when true and 1 when false; other nodes pass through
                    // either branch without a save.
                    if (objEntitlement1.CheckIsDefaultViewSelected(Convert.ToInt32(oParentNode.Attributes["ParentId"]), "F", riRoleID))
                    {
                        if (oParentNode.Checked && Convert.ToInt32(oParentNode.Attributes["Id"]) > 0 && (oParentNode.Attributes["Type"].ToUpper() == "F"))
                        {
                            objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                            objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                            objEntitlement.RoleId = riRoleID;
                            objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                            objEntitlement.Name = oParentNode.Attributes["Name"];
                            objEntitlement.ParentId = iParentID;
                            objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                            objEntitlement.Type = oParentNode.Attributes["Type"];
                            objEntitlement.URL = oParentNode.Attributes["URL"];

                            // sURL keeps the first non-empty URL among saved rows with
                            // ExecutionType above 0, and sName keeps the Name of that same node if
                            // it has one; both feed UpdateDefaultURL after the loop.
                            if (sURL.Trim() == "" && oParentNode.Attributes["URL"] != "")
                            {
                                sURL = oParentNode.Attributes["URL"];
                                if (oParentNode.Attributes["Name"] != "")
                                {
                                    sName = oParentNode.Attributes["Name"];
                                }
                            }
                            // A missing attribute reads as null and Convert.ToInt32 turns it into
                            // 0; a non-numeric value throws, the catch logs it and the method
                            // returns false without visiting later nodes.
                            objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                            objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                            objEntitlement.ExecutionType = 1;
                            objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                            objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                            objEntitlement.IsControlSelected = 2;
                            objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                            objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                            objEntitlement.SequenceNo = Convert.ToInt32(oParentNode.Attributes["SequenceNo"]);
                            // Code is read with ToString, so every node that reaches a save must
                            // carry a Code attribute.
                            objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                            objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);

                            // The SequenceNo read from the attribute just above is replaced by the
                            // module counter i, so every row under one module shares that module's
                            // number.
                            objEntitlement.SequenceNo = i;
                            riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);

                            // Only a row saved with ParentId 0, the first saved node after a
                            // module reset, updates iParentID; later rows keep pointing at it.
                            if (objEntitlement.ParentId == 0)
                                iParentID = riItemID;

                            // A returned id of 0 marks this save as failed, but the loop keeps
                            // going and later rows are still written.
                            if (riItemID == 0)
                                result = false;
                            objEntitlement = null;
                        }
                    }
                    else
                    {

                        // Same row as the branch above, except IsControlSelected is 1 because
                        // CheckIsDefaultViewSelected returned false.
                        if (oParentNode.Checked && Convert.ToInt32(oParentNode.Attributes["Id"]) > 0 && (oParentNode.Attributes["Type"].ToUpper() == "F"))
                        {
                            objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                            objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                            objEntitlement.RoleId = riRoleID;
                            objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                            objEntitlement.Name = oParentNode.Attributes["Name"];
                            objEntitlement.ParentId = iParentID;
                            objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                            objEntitlement.Type = oParentNode.Attributes["Type"];
                            objEntitlement.URL = oParentNode.Attributes["URL"];

                            if (sURL.Trim() == "" && oParentNode.Attributes["URL"] != "")
                            {
                                sURL = oParentNode.Attributes["URL"];
                                if (oParentNode.Attributes["Name"] != "")
                                {
                                    sName = oParentNode.Attributes["Name"];
                                }
                            }
                            objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                            objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                            objEntitlement.ExecutionType = 1;
                            objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                            objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                            objEntitlement.IsControlSelected = 1;
                            objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                            objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                            objEntitlement.SequenceNo = Convert.ToInt32(oParentNode.Attributes["SequenceNo"]);
                            objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                            objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);

                            objEntitlement.SequenceNo = i;
                            riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);

                            if (objEntitlement.ParentId == 0)
                                iParentID = riItemID;

                            if (riItemID == 0)
                                result = false;
                            objEntitlement = null;
                        }
                    }

                    // Checked O nodes get ExecutionType 1 and IsControlSelected 1, like a checked
                    // F node whose default-view check was false.
                    if (oParentNode.Checked && Convert.ToInt32(oParentNode.Attributes["Id"]) > 0 && (oParentNode.Attributes["Type"].ToUpper() == "O"))
                    {
                        objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                        objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                        objEntitlement.RoleId = riRoleID;
                        objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                        objEntitlement.Name = oParentNode.Attributes["Name"];
                        objEntitlement.ParentId = iParentID;
                        objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                        objEntitlement.Type = oParentNode.Attributes["Type"];
                        objEntitlement.URL = oParentNode.Attributes["URL"];

                        if (sURL.Trim() == "" && oParentNode.Attributes["URL"] != "")
                        {
                            sURL = oParentNode.Attributes["URL"];
                            if (oParentNode.Attributes["Name"] != "")
                            {
                                sName = oParentNode.Attributes["Name"];
                            }
                        }
                        objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                        objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                        objEntitlement.ExecutionType = 1;
                        objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                        objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                        objEntitlement.IsControlSelected = 1;
                        objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                        objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                        objEntitlement.SequenceNo = Convert.ToInt32(oParentNode.Attributes["SequenceNo"]);
                        objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                        objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);

                        objEntitlement.SequenceNo = i;
                        riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);

                        if (objEntitlement.ParentId == 0)
                            iParentID = riItemID;

                        if (riItemID == 0)
                            result = false;
                        objEntitlement = null;
                    }

                    // Unchecked S nodes are saved here with the ExecutionType stored on the node,
                    // and count toward the default URL only when that value is above 0; checked S
                    // nodes are saved in the final else branch instead.
                    if (!oParentNode.Checked && Convert.ToInt32(oParentNode.Attributes["Id"]) > 0 && (oParentNode.Attributes["Type"].ToUpper() == "S"))
                    {
                        objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                        objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                        objEntitlement.RoleId = riRoleID;
                        objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                        objEntitlement.Name = oParentNode.Attributes["Name"];
                        objEntitlement.ParentId = iParentID;
                        objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                        objEntitlement.Type = oParentNode.Attributes["Type"];
                        objEntitlement.URL = oParentNode.Attributes["URL"];
                        objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                        objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                        // Convert.ToByte throws for non-numeric text or values outside 0 to 255.
                        objEntitlement.ExecutionType = Convert.ToByte(oParentNode.Attributes["ExecutionType"]);

                        if (objEntitlement.ExecutionType > 0)
                        {
                            if (sURL.Trim() == "" && oParentNode.Attributes["URL"] != "")
                            {
                                sURL = oParentNode.Attributes["URL"];
                                if (oParentNode.Attributes["Name"] != "")
                                {
                                    sName = oParentNode.Attributes["Name"];
                                }
                            }
                        }
                        objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                        objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                        objEntitlement.IsControlSelected = 1;
                        objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                        objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                        objEntitlement.SequenceNo = Convert.ToInt32(oParentNode.Attributes["SequenceNo"]);
                        objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                        objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);

                        objEntitlement.SequenceNo = i;
                        riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);

                        if (objEntitlement.ParentId == 0)
                            iParentID = riItemID;
                        if (riItemID == 0)
                            result = false;
                        objEntitlement = null;
                    }

                    // Unchecked F and O nodes are saved here with ExecutionType 0 and
                    // IsControlSelected 0; checked ones were already saved above, so the Checked
                    // test keeps each node to one row.
                    if (oParentNode.Attributes["Type"].ToUpper() == "F" || oParentNode.Attributes["Type"].ToUpper() == "O")
                    {
                        if (!oParentNode.Checked && Convert.ToInt32(oParentNode.Attributes["Id"]) > 0)
                        {
                            objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                            objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                            objEntitlement.RoleId = riRoleID;
                            objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                            objEntitlement.Name = oParentNode.Attributes["Name"];
                            objEntitlement.ParentId = iParentID;
                            objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                            objEntitlement.Type = oParentNode.Attributes["Type"];
                            objEntitlement.URL = oParentNode.Attributes["URL"];
                            objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                            objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                            objEntitlement.ExecutionType = 0;
                            objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                            objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                            objEntitlement.IsControlSelected = 0;
                            objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                            objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                            objEntitlement.SequenceNo = Convert.ToInt32(oParentNode.Attributes["SequenceNo"]);
                            objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                            objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);
                            objEntitlement.SequenceNo = i;

                            riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);
                            if (objEntitlement.ParentId == 0)
                                iParentID = riItemID;
                            if (riItemID == 0)
                                result = false;
                            objEntitlement = null;
                        }
                    }
                    else
                    {
                        // Reached by every type except F and O; a positive Id saves the node,
                        // except an unchecked S node, which the S block above already wrote.
                        if (Convert.ToInt32(oParentNode.Attributes["Id"]) > 0 && (oParentNode.Checked || oParentNode.Attributes["Type"].ToUpper() != "S"))
                        {
                            // The counter moves before the row is built, so modules get SequenceNo
                            // 1, 2 and so on in the order GetAllNodes lists them; moving a module
                            // with MoveComponentUp or MoveComponentDown before saving changes its
                            // number.
                            if (oParentNode.Attributes["Type"].ToUpper() == "M") i = i + 1;
                            objEntitlement1 = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                            objEntitlement = new AutoDCR.SWC.Setup.EL.RoleMapping();
                            objEntitlement.RoleId = riRoleID;
                            objEntitlement.ImagePath = oParentNode.Attributes["ImagePath"];
                            objEntitlement.Name = oParentNode.Attributes["Name"];
                            objEntitlement.ParentId = iParentID;
                            objEntitlement.Tooltip = oParentNode.Attributes["Tooltip"];
                            objEntitlement.Type = oParentNode.Attributes["Type"];
                            objEntitlement.URL = oParentNode.Attributes["URL"];
                            objEntitlement.GroupType = Convert.ToInt32(oParentNode.Attributes["GroupType"]);
                            objEntitlement.TemplateId = Convert.ToInt32(oParentNode.Attributes["Id"]);
                            // ExecutionType follows the check box, checked 1 and unchecked 0, so
                            // only checked nodes here can set the default URL.
                            if (!oParentNode.Checked)
                                objEntitlement.ExecutionType = 0;
                            else
                                objEntitlement.ExecutionType = 1;
                            if (objEntitlement.ExecutionType > 0)
                            {
                                if (sURL.Trim() == "" && oParentNode.Attributes["URL"] != "")
                                {
                                    sURL = oParentNode.Attributes["URL"];
                                    if (oParentNode.Attributes["Name"] != "")
                                    {
                                        sName = oParentNode.Attributes["Name"];
                                    }
                                }
                            }
                            objEntitlement.FormControlId = oParentNode.Attributes["FormControlId"];
                            objEntitlement.FormControlValue = oParentNode.Attributes["FormControlValue"];
                            objEntitlement.IsControlSelected = 0;
                            objEntitlement.UniqueId = oParentNode.Attributes["UniqueId"];
                            objEntitlement.ClassificationId = Convert.ToInt32(oParentNode.Attributes["ClassificationId"]);
                            objEntitlement.Code = oParentNode.Attributes["Code"].ToString();
                            objEntitlement.DepartmentID = Convert.ToInt32(cboDepartment.Value);
                            // Unlike the other blocks, the SequenceNo attribute is not read here;
                            // the row gets i directly.
                            objEntitlement.SequenceNo = i;

                            riItemID = objEntitlement1.SaveRoleMapping(objEntitlement);
                            if (objEntitlement.ParentId == 0)
                                iParentID = riItemID;
                            if (riItemID == 0)
                                result = false;
                            objEntitlement = null;
                        }
                    }
                }
                // Runs once after all rows are written, with only the role id.
                objEntitlement1.UpdateEntParentId(riRoleID);

                // sURL stays empty when no saved row with ExecutionType above 0 had a URL, and
                // then the role's default URL is left unchanged.
                if (sURL != "")
                {
                    AutoDCR.SWC.Setup.BLL.Role objRole = new AutoDCR.SWC.Setup.BLL.Role();
                    objRole.UpdateDefaultURL(riRoleID, sURL, sName);
                }
            }
            catch (Exception ex)
            {
                // The exception message goes to the error log with fixed page and method names;
                // the caller sees only false.
                clsFunctions.ErrorLog(DateTime.Now, "FenleFen.Admin", "SetRoleEntitlement.aspx", "saveAccessTree", ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Loads the saved mappings for the role and selected department and splits them into the
        /// four comma-joined lists; returns false when there are none, true otherwise.
        /// </summary>
        private bool IsAccessCreated()
        {
            int i;
            // Parsed outside the try, so an empty or non-numeric hidRoleId throws to the caller
            // rather than returning false.
            int riRoleID = Convert.ToInt32(hidRoleId.Value);
            try
            {
                AutoDCR.SWC.Setup.BLL.RoleMapping objDataBinding = new AutoDCR.SWC.Setup.BLL.RoleMapping();
                List<AutoDCR.SWC.Setup.EL.RoleMapping> rList = new List<AutoDCR.SWC.Setup.EL.RoleMapping>();
                // Reset at the start so lists from a previous call do not carry over.
                sMPFTemplateId = ""; sSOTemplateId = ""; sMPFId = ""; sSOId = "";

                // A role id of 0 or less skips the lookup, leaving the empty list, and the method
                // returns false.
                if (riRoleID > 0)
                    rList = objDataBinding.GetEntitlementRoleMapping(riRoleID, Convert.ToInt32(cboDepartment.Value));

                if (rList.Count == 0)
                    return false;

                // Example: rows (M, template 3, id 11), (F, template 7, id 12) and (S, template 9,
                // id 13) give ",3,7" and ",11,12" for the first group and ",9" and ",13" for the
                // second; each list starts with a comma. Types SP, V and any other type fall
                // through the switch and are left out.
                for (i = 0; i < rList.Count; i++)
                {
                    switch (rList[i].Type.ToUpper())
                    {
                        case "M":
                        case "P":
                        case "PG":
                        case "F":
                            sMPFTemplateId = sMPFTemplateId + "," + rList[i].TemplateId;
                            sMPFId = sMPFId + "," + rList[i].Id;
                            break;
                        case "S":
                        case "O":
                            sSOTemplateId = sSOTemplateId + "," + rList[i].TemplateId;
                            sSOId = sSOId + "," + rList[i].Id;
                            break;
                    }
                }
            }
            catch (Exception)
            {

            }
            // Any exception inside the try is swallowed and still reaches this return, so the
            // method reports true with the lists possibly part-built.
            return true;
        }
        /// <summary>
        /// Changing the role rebuilds the tree from whatever role id hidRoleId holds at that point.
        /// </summary>
        protected void cboRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            CreateRoot();
        }

        /// <summary>
        /// Adds one node per mapping row under the node whose value equals the row's ParentId,
        /// searched anywhere in the tree. A parent's row must therefore come earlier in the list
        /// than its children; a row whose parent is not yet in the tree is built but never added.
        /// Rows with ParentId 0 hang under the root, whose value is "0".
        /// </summary>
        private void CreateACLTree(List<AutoDCR.SWC.Setup.EL.RoleMapping> objEntitlementList, String psType, int parentID)
        {
            if (objEntitlementList.Count > 0)
            {
                foreach (var item in objEntitlementList)
                {
                    var ParentNode = RadTreeACL.FindNodeByValue(Convert.ToString(item.ParentId));
                    RadTreeNode childNode = null;
                    childNode = new RadTreeNode();
                    // The attribute set mirrors the fields of the mapping row.
                    childNode.Attributes.Add("Name", item.Name);
                    childNode.Attributes.Add("ID", Convert.ToString(item.Id));
                    childNode.Attributes.Add("Type", Convert.ToString(item.Type));
                    childNode.Attributes.Add("GroupType", Convert.ToString(item.GroupType));
                    childNode.Attributes.Add("ImagePath", item.ImagePath);
                    childNode.Attributes.Add("ParentId", Convert.ToString(item.ParentId));
                    childNode.Attributes.Add("Tooltip", item.Tooltip);
                    childNode.Attributes.Add("URL", item.URL);
                    childNode.Attributes.Add("ExecutionType", Convert.ToString(item.ExecutionType));
                    childNode.Attributes.Add("FormControlId", Convert.ToString(item.FormControlId));
                    childNode.Attributes.Add("FormControlValue", Convert.ToString(item.FormControlValue));
                    childNode.Attributes.Add("IsControlSelected", Convert.ToString(item.IsControlSelected));
                    childNode.Attributes.Add("UniqueId", Convert.ToString(item.UniqueId));
                    childNode.Attributes.Add("ClassificationId", Convert.ToString(item.ClassificationId));
                    childNode.Attributes.Add("SequenceNo", Convert.ToString(item.SequenceNo));
                    childNode.Attributes.Add("Code", item.Code);

                    // Short type tag shown after the name: Name "Orders" with Type "f" becomes
                    // "Orders  (Vw)", while an unlisted type leaves empty brackets, as in "Orders
                    // ()".
                    string sType = "";
                    switch (item.Type.ToUpper())
                    {
                        case "M":
                            sType = "Mo";
                            break;
                        case "P":
                            sType = "Pr";
                            break;
                        case "SP":
                            sType = "SPr";
                            break;
                        case "PG":
                            sType = "Pg";
                            break;
                        case "F":
                            sType = "Vw";
                            break;
                        case "V":
                            sType = "Hl";
                            break;
                        case "O":
                            sType = "Cr";
                            break;
                        case "S":
                            sType = "Ps";
                            break;
                        default:
                            sType = "";
                            break;
                    }
                    // The node value is the row Id, which later rows match against their ParentId
                    // through FindNodeByValue.
                    childNode.Value = item.Id.ToString();
                    childNode.Text = item.Name + "  (" + sType + ")";
                    childNode.ToolTip = item.Tooltip;
                    childNode.ExpandMode = TreeNodeExpandMode.ClientSide;
                    // Always true inside this loop, so every node starts collapsed.
                    if (objEntitlementList.Count > 0)
                        childNode.Expanded = false;
                    // F and O nodes start checked; the test below can reverse that.
                    if (item.Type.ToUpper() == "F" || item.Type.ToUpper() == "O")
                    {
                        childNode.Checked = true;
                    }

                    // Both branches apply the same rule. When TemplateId is -1 or more,
                    // IsControlSelected is 0 and ExecutionType is 1, F and O nodes are unchecked
                    // and all other types are checked. Otherwise F and O stay checked and other
                    // types keep their default unchecked state.
                    if (ParentNode == null)
                    {

                        if (item.TemplateId > -1 && item.IsControlSelected == 0 && item.ExecutionType == 1)
                        {
                            if (item.Type.ToUpper() == "F" || item.Type.ToUpper() == "O")
                                childNode.Checked = false;
                            else
                                childNode.Checked = true;
                        }
                    }
                    else
                    {
                        if (item.TemplateId > -1 && item.IsControlSelected == 0 && item.ExecutionType == 1)
                        {
                            if (item.Type.ToUpper() == "F" || item.Type.ToUpper() == "O")
                                childNode.Checked = false;
                            else
                                childNode.Checked = true;
                        }

                    }
                    // A node whose parent was not found is dropped here.
                    if (ParentNode != null)
                    {
                        ParentNode.Nodes.Add(childNode);
                    }
                    childNode = null;
                }
            }
        }

        /// <summary>
        /// Handler with an empty body; nothing happens on the server when it fires.
        /// </summary>
        protected void CheckChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Discards the current tree and rebuilds it from the mappings stored for hidRoleId and the
        /// selected department, under a single "Modules" root of type M, so any unsaved checks and
        /// moves are lost.
        /// </summary>
        private void CreateRoot()
        {
            string strRoot = "";
            strRoot = "Modules";

            RadTreeNode RootNode = null;
            string sType = string.Empty;
            RadTreeACL.Nodes.Clear();

            // Value "0" is what rows with ParentId 0 look for in CreateACLTree.
            RootNode = new RadTreeNode() { Value = "0", Text = strRoot, ExpandMode = TreeNodeExpandMode.ClientSide };
            RootNode.Attributes.Add("Name", strRoot);
            RootNode.Attributes.Add("Type", "M");
            RootNode.Attributes.Add("ID", "0");
            hidParent.Value = "0";
            
            RadTreeACL.Nodes.Add(RootNode);
            RootNode.Selected = true;
            RootNode.Expanded = true;

            
            AutoDCR.SWC.Setup.BLL.RoleMapping objDataBinding = new AutoDCR.SWC.Setup.BLL.RoleMapping();
            List<AutoDCR.SWC.Setup.EL.RoleMapping> rList = new List<AutoDCR.SWC.Setup.EL.RoleMapping>();
            // All eight type codes are requested. Convert.ToInt32 throws if hidRoleId or the
            // department value is empty or not numeric, so both must be set before this runs; the
            // placeholder department gives 0.
            rList = objDataBinding.GetEntitlementRoleMapping(Convert.ToInt32(hidRoleId.Value), Convert.ToInt32(cboDepartment.Value), "M,P,SP,PG,F,V,O,S");
            CreateACLTree(rList, sType, Convert.ToInt32(RootNode.Value));

        }
        /// <summary>
        /// Postback route to rebuild the tree, the same as the CreateRoot AJAX argument.
        /// </summary>
        protected void lnkSubmit_Click(object sender, EventArgs e)
        {
            CreateRoot();
        }
        /// <summary>
        /// Postback route to saveAccessTree, reporting the result through the same radalert scripts
        /// as the saveModule AJAX argument.
        /// </summary>
        protected void lnkSave_Click(object sender, EventArgs e)
        {
            bool bResult = false;
            bResult = saveAccessTree();
            if (bResult)
                RadAjaxManager2.ResponseScripts.Add("radalert('Entitlement saved successfully.', 330, 100, 'Save', null,null);");
            else
                RadAjaxManager2.ResponseScripts.Add("radalert('Error!! Please contact Admin', 330, 100, 'Error Occurred', null,null);");
        }

        /// <summary>
        /// Moves the selected M, P or SP node one place earlier among its siblings. Other node
        /// types, a node without a parent such as the root, and a node already first stay where
        /// they are. Example: siblings A, B, C with B selected at index 1 become B, A, C after
        /// removal and insertion at index 0.
        /// </summary>
        private void MoveComponentUp()
        {
            var oSelectedNode = RadTreeACL.SelectedNode;
            if (oSelectedNode != null)
            {
                if (oSelectedNode.Attributes["Type"].ToUpper() == "M" || oSelectedNode.Attributes["Type"].ToUpper() == "P" || oSelectedNode.Attributes["Type"].ToUpper() == "SP")
                {
                    // The node is expanded even when it cannot move.
                    oSelectedNode.Expanded = true;
                    var nodeParent = RadTreeACL.SelectedNode.ParentNode;
                    if (nodeParent != null)
                    {
                        int iCurNodeIndex = -1;
                        for (int i = 0; i < nodeParent.Nodes.Count; i++)
                        {
                            if (oSelectedNode == nodeParent.Nodes[i])
                            {
                                iCurNodeIndex = i;
                                break;
                            }
                        }

                        // Index 0 means the node is already first; -1 cannot occur because the
                        // node was found among its parent's children.
                        if (iCurNodeIndex > 0)
                        {
                            nodeParent.Nodes.RemoveAt(iCurNodeIndex);
                            nodeParent.Nodes.Insert(iCurNodeIndex - 1, oSelectedNode);
                            // Selection is set again after the node is reinserted, keeping it the
                            // target of the next move.
                            oSelectedNode.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected M, P or SP node one place later among its siblings, under the same
        /// conditions as MoveComponentUp. Example: A, B, C with B at index 1 gives 1 &lt; 2, so B
        /// is removed and inserted at index 2, giving A, C, B; the last node, at index Count - 1,
        /// does not move.
        /// </summary>
        private void MoveComponentDown()
        {
            var oSelectedNode = RadTreeACL.SelectedNode;
            if (oSelectedNode != null)
            {
                if (oSelectedNode.Attributes["Type"].ToUpper() == "M" || oSelectedNode.Attributes["Type"].ToUpper() == "P" || oSelectedNode.Attributes["Type"].ToUpper() == "SP")
                {
                    oSelectedNode.Expanded = true;
                    var nodeParent = RadTreeACL.SelectedNode.ParentNode;
                    if (nodeParent != null)
                    {
                        int iCurNodeIndex = -1;
                        for (int i = 0; i < nodeParent.Nodes.Count; i++)
                        {
                            if (oSelectedNode == nodeParent.Nodes[i])
                            {
                                iCurNodeIndex = i;
                                break;
                            }
                        }
                        if (iCurNodeIndex < (nodeParent.Nodes.Count - 1))
                        {
                            nodeParent.Nodes.RemoveAt(iCurNodeIndex);
                            nodeParent.Nodes.Insert(iCurNodeIndex + 1, oSelectedNode);
                            oSelectedNode.Selected = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region BindData
        /// <summary>
        /// Loads entitlement nodes below parentID and hands them to FillMyChilds. Only a top-level
        /// request (parentID 0) filters by types M, P and SP; for any other parent the type filter
        /// is an empty string. A null or empty result adds nothing.
        /// </summary>
        public void BindCatData(int parentID, string piLevel, RadTreeNode ParentNode, int toshowlist = 1)
        {

            string sType = string.Empty;
            if (parentID == 0)
                sType = "M,P,SP";


            AutoDCR.SWC.Setup.BLL.Entitlement oEntitlement = new AutoDCR.SWC.Setup.BLL.Entitlement();
            List<AutoDCR.SWC.Setup.EL.Entitlement> entitlementList = oEntitlement.GetNodesHirarchy(sType, parentID);

            if (entitlementList != null)
            {
                if (entitlementList.Count > 0)
                {
                    FillMyChilds(entitlementList, ParentNode, piLevel, toshowlist);
                }
            }
        }

        /// <summary>
        /// Adds each entitlement in list order under the same parent node and with the same level
        /// text.
        /// </summary>
        private void FillMyChilds(List<AutoDCR.SWC.Setup.EL.Entitlement> objEntitlementList, RadTreeNode pParentNode, String piLevel, int toshowlist = 1)
        {

            int idx = 0;

            foreach (var item in objEntitlementList)
            {
                FillChildTree(item, pParentNode, piLevel);
                idx++;
            }
        }

        /// <summary>
        /// Builds a node only for types M, P and SP and skips any other type. Unlike CreateACLTree,
        /// it records the caller's level in an iLevel attribute and uses server-side expansion. It
        /// adds to the tree's top level when no parent node is given.
        /// </summary>
        private void FillChildTree(AutoDCR.SWC.Setup.EL.Entitlement objEntitlement, RadTreeNode piParentNode, String piLevel)
        {
            String sType = Convert.ToString(objEntitlement.Type);

            if (sType.ToUpper() == "M" || sType.ToUpper() == "P" || sType.ToUpper() == "SP")
            {
                RadTreeNode childNode = null;
                childNode = new RadTreeNode();
                childNode.Attributes.Add("Name", objEntitlement.Name);
                childNode.Attributes.Add("ID", Convert.ToString(objEntitlement.Id));
                childNode.Attributes.Add("Type", Convert.ToString(objEntitlement.Type));
                childNode.Attributes.Add("GroupType", Convert.ToString(objEntitlement.GroupType));
                childNode.Attributes.Add("ImagePath", objEntitlement.ImagePath);
                childNode.Attributes.Add("ParentId", Convert.ToString(objEntitlement.ParentId));
                childNode.Attributes.Add("Tooltip", objEntitlement.Tooltip);
                childNode.Attributes.Add("URL", objEntitlement.URL);
                childNode.Attributes.Add("ExecutionType", Convert.ToString(objEntitlement.ExecutionType));
                childNode.Attributes.Add("FormControlId", Convert.ToString(objEntitlement.FormControlId));
                childNode.Attributes.Add("FormControlValue", Convert.ToString(objEntitlement.FormControlValue));
                childNode.Attributes.Add("IsControlSelected", Convert.ToString(objEntitlement.IsControlSelected));
                childNode.Attributes.Add("UniqueId", Convert.ToString(objEntitlement.UniqueId));
                childNode.Attributes.Add("ClassificationId", Convert.ToString(objEntitlement.ClassificationId));
                childNode.Attributes.Add("SequenceNo", Convert.ToString(objEntitlement.SequenceNo));
                childNode.Attributes.Add("Code", Convert.ToString(objEntitlement.Code));

                childNode.Attributes.Add("iLevel", piLevel);

                childNode.Value = objEntitlement.Id.ToString();
                string sType1 = "";
                // Only the three accepted types reach here, so the tag is always Mo, SPr or Pr.
                switch (objEntitlement.Type.ToUpper())
                {
                    case "M":
                        sType1 = "Mo";
                        break;
                    case "SP":
                        sType1 = "SPr";
                        break;
                    case "P":
                        sType1 = "Pr";
                        break;
                }
                childNode.Text = objEntitlement.Name + "  (" + sType1 + ")";
                childNode.ExpandMode = TreeNodeExpandMode.ServerSide;

                if (piParentNode == null)
                {
                    RadTreeACL.Nodes.Add(childNode);
                }
                else
                {
                    piParentNode.Nodes.Add(childNode);
                }
            }
        }

        /// <summary>
        /// Renumbers each node's stored entitlement by its position, starting at 1 within each
        /// sibling collection and recursing into children with a fresh count. Example: A with
        /// children x and y, then B, gives A 1, x 1, y 2, B 2.
        /// </summary>
        private void ReSetSequence(RadTreeNodeCollection nodes)
        {
            AutoDCR.SWC.Setup.BLL.Entitlement objEntitlement = new AutoDCR.SWC.Setup.BLL.Entitlement();
            AutoDCR.SWC.Setup.EL.Entitlement objEntitlement1 = new AutoDCR.SWC.Setup.EL.Entitlement();
            int i = 1;
            foreach (RadTreeNode node in nodes)
            {
                try
                {
                    // Each node is fetched by its Id attribute, given the new number and passed to
                    // SaveEntitlement straight away, so a failure part-way comes after earlier
                    // nodes have already been saved.
                    objEntitlement1 = objEntitlement.GetEntitlementById(Convert.ToInt32(node.Attributes["Id"]));
                    objEntitlement1.SequenceNo = i;
                    i++;
                    objEntitlement.SaveEntitlement(objEntitlement1);
                    if (node.Nodes.Count > 0)
                        ReSetSequence(node.Nodes);
                }
                catch (Exception ex)
                {
                    // The exception is rethrown, stopping the walk at this node.
                    throw ex;
                }

            }
        }
        #endregion

    }
}
