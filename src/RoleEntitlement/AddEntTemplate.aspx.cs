/*
 * Shows the entitlement hierarchy in RadTreeEntitlement and loads it one level at a time from the
 * business-layer Entitlement class. CreateTree builds a fixed "Modules" root with value 0 and
 * loads its children. Every node uses server-side expansion, so NodeExpand fetches a node's
 * children on demand and NodeCollapse discards them again. AJAX commands rebuild the tree,
 * redirect to EntMaster.aspx, or delete the node whose ID is in hdnNodeClick.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Setup.BLL;
using Telerik.Web.UI;
using System.Collections.Generic;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.RoleEntitlement
{
    public partial class AddEntTemplate : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The tree is built only on the first request; after that, expand, collapse and AJAX
            // events change it. Load errors here are only written to the error log and are not
            // shown to the user.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    this.CreateTree();
                }
                catch (Exception ex)
                {
                    clsFunctions.ErrorLog(DateTime.Now, "FillTree", "Entitlement", "", ex.ToString());
                }
            }
        }
        private void CreateTree()
        {
            this.RadTreeEntitlement.Nodes.Clear();
            string strRoot = "";

            strRoot = "Modules";

            RadTreeNode ctTreeNode = null;
            ctTreeNode = new RadTreeNode();
            ctTreeNode.Value = "0";
            ctTreeNode.Text = strRoot;
            ctTreeNode.ExpandMode = TreeNodeExpandMode.ServerSide;
            ctTreeNode.Attributes.Add("Name", strRoot);
            ctTreeNode.Attributes.Add("EntType", "Mo");
            ctTreeNode.Attributes.Add("ID", "0");
            // hidParent is reset to the root value "0" each time the tree is rebuilt.
            hidParent.Value = "0";
            RadTreeEntitlement.Nodes.Add(ctTreeNode);
            ctTreeNode.Selected = true;
            ctTreeNode.Expanded = true;
            // The level string is the root value plus "1", which is "01". When the root is
            // expanded again, NodeExpand passes Level + 1, which is "1" for the root, so the same
            // children can carry iLevel "01" or "1".
            this.BindData(Convert.ToInt32(ctTreeNode.Value), ctTreeNode.Value + "1", ctTreeNode, 1);
        }

        public void BindData(int parentID, string piLevel, RadTreeNode ParentNode, int toshowlist = 1)
        {
            string strentType = string.Empty;
            // Only the top level is filtered by type, to "M,P,SP". For any other parent the type
            // filter is an empty string.
            if (parentID == 0)
                strentType = "M,P,SP";

            AutoDCR.SWC.Setup.BLL.Entitlement rep = new AutoDCR.SWC.Setup.BLL.Entitlement();
            List<AutoDCR.SWC.Setup.EL.Entitlement> goNodeList = rep.GetNodesHirarchy(strentType, parentID);
            // A null or empty list adds no children to the parent node.
            if (goNodeList != null)
            {
                if (goNodeList.Count > 0)
                {
                    FillMyChilds(goNodeList, ParentNode, piLevel, toshowlist);
                }
            }
        }
        private void FillMyChilds(List<AutoDCR.SWC.Setup.EL.Entitlement> objEntitlementList, RadTreeNode pParentNode, string piLevel, int toshowlist = 1)
        {
            int iNode = 0;
            foreach (AutoDCR.SWC.Setup.EL.Entitlement objEntitlement in objEntitlementList)
            {
                this.FillTree(objEntitlement, pParentNode, piLevel);
                iNode = iNode + 1;
            }
        }
        private void FillTree(AutoDCR.SWC.Setup.EL.Entitlement objEntitlement, RadTreeNode piParentNode, string piLevel)
        {
            RadTreeNode ctTreeNode = null;
            string strChildObjectType = string.Empty;
            ctTreeNode = new RadTreeNode();
            // Each entity property is stored on the node as a string attribute, together with the
            // level string, so the node carries the whole record.
            ctTreeNode.Attributes.Add("Name", objEntitlement.Name);
            ctTreeNode.Attributes.Add("ID", Convert.ToString(objEntitlement.Id));
            ctTreeNode.Attributes.Add("EntType", Convert.ToString(objEntitlement.Type));
            ctTreeNode.Attributes.Add("GroupType", Convert.ToString(objEntitlement.GroupType));
            ctTreeNode.Attributes.Add("ImagePath", objEntitlement.ImagePath);
            ctTreeNode.Attributes.Add("ParentId", Convert.ToString(objEntitlement.ParentId));
            ctTreeNode.Attributes.Add("Tooltip", objEntitlement.Tooltip);
            ctTreeNode.Attributes.Add("URL", objEntitlement.URL);
            ctTreeNode.Attributes.Add("ExecutionType", Convert.ToString(objEntitlement.ExecutionType));
            ctTreeNode.Attributes.Add("FormControlId", Convert.ToString(objEntitlement.FormControlId));
            ctTreeNode.Attributes.Add("FormControlValue", Convert.ToString(objEntitlement.FormControlValue));
            ctTreeNode.Attributes.Add("IsControlSelected", Convert.ToString(objEntitlement.IsControlSelected));
            ctTreeNode.Attributes.Add("UniqueId", Convert.ToString(objEntitlement.UniqueId));
            ctTreeNode.Attributes.Add("ClassificationId", Convert.ToString(objEntitlement.ClassificationId));
            ctTreeNode.Attributes.Add("SequenceNo", Convert.ToString(objEntitlement.SequenceNo));
            ctTreeNode.Attributes.Add("iLevel", piLevel);
            // The node Value is the entity Id, and NodeExpand converts it back to an int to use as
            // the parentID when loading this node's children.
            ctTreeNode.Value = objEntitlement.Id.ToString();
            strChildObjectType = "";
            // Type is upper-cased before matching, so "p" and "P" both get the label "Pr". A null
            // Type throws here, and an unknown type gets an empty label.
            switch (objEntitlement.Type.ToUpper())
            {
                case "M":
                    strChildObjectType = "Mo";
                    break;
                case "P":
                    strChildObjectType = "Pr";
                    break;
                case "SP":
                    strChildObjectType = "SPr";
                    break;
                case "PG":
                    strChildObjectType = "Pg";
                    break;
                case "F":
                    strChildObjectType = "Vw";
                    break;
                case "V":
                    strChildObjectType = "Hl";
                    break;
                case "O":
                    strChildObjectType = "Cr";
                    break;
                case "S":
                    strChildObjectType = "Ps";
                    break;
                default:
                    strChildObjectType = "";
                    break;
            }
            // For example, Name "Reports" with Type "PG" shows as "Reports  (Pg)", and with an
            // unknown type as "Reports  ()".
            ctTreeNode.Text = objEntitlement.Name + "  (" + strChildObjectType + ")";

            // Server-side expand mode makes every node, leaves included, post back on expand so
            // its children can be fetched.
            ctTreeNode.ExpandMode = TreeNodeExpandMode.ServerSide;
            if (piParentNode == null)
            {
                this.RadTreeEntitlement.Nodes.Add(ctTreeNode);
            }
            else
            {
                piParentNode.Nodes.Add(ctTreeNode);
            }
        }

        protected void RadTreeEntitlement_NodeExpand1(object sender, RadTreeNodeEventArgs e)
        {
            // Existing children are cleared before reloading so repeated expands do not add
            // duplicates, and the children always reflect the store at the time of the expand.
            e.Node.Nodes.Clear();
            this.BindData(Convert.ToInt32(e.Node.Value), (e.Node.Level + 1).ToString(), e.Node, 1);

            // Clearing the previous selection first keeps only the expanded node selected; its
            // value is then copied to hidParent.
            if (this.RadTreeEntitlement.SelectedNode != null)
                this.RadTreeEntitlement.SelectedNode.Selected = false;

            e.Node.Selected = true;
            hidParent.Value = e.Node.Value;
        }
        protected void RadTreeEntitlement_NodeCollapse1(object sender, RadTreeNodeEventArgs e)
        {
            // Dropping the children on collapse means the next expand fetches them again, and
            // Delete then sees a child count of 0 for this node.
            e.Node.Nodes.Clear();

            if (this.RadTreeEntitlement.SelectedNode != null)
                this.RadTreeEntitlement.SelectedNode.Selected = false;

            e.Node.Selected = true;
            hidParent.Value = e.Node.Value;
        }
        private void NodeClick()
        {
            // Copies the clicked node ID from hdnNodeClick into hidParent and keeps the current
            // selection selected.
            hidParent.Value = this.hdnNodeClick.Value;
            if (this.RadTreeEntitlement.SelectedNode != null)
                this.RadTreeEntitlement.SelectedNode.Selected = true;

        }
        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string Args;
            Args = e.Argument;
            // Commands are matched exactly. "BindData" rebuilds the whole tree from the root,
            // which closes every expanded node.
            switch (Args)
            {
                case "BindData":
                    this.CreateTree();
                    break;
                case "Show":
                    this.ShowPage();
                    break;
                case "Delete":
                    this.Delete();
                    break;
            }
        }
        private void Delete()
        {
            AutoDCR.SWC.Setup.BLL.Entitlement objDBCon = new AutoDCR.SWC.Setup.BLL.Entitlement();
            try
            {
                int intNodeCount = 0;
                // The ID to delete comes from hdnNodeClick, while the child check uses the tree's
                // selected node. A non-numeric ID, or having no selected node, throws and ends in
                // the catch below.
                int intMySelf = Convert.ToInt32(hdnNodeClick.Value);
                RadTreeNode rtnode = RadTreeEntitlement.SelectedNode;
                intNodeCount = (rtnode.Nodes.Count);
                // Deletion goes ahead only when the selected node has no child nodes loaded in the
                // tree. Children of a node that was never expanded, or was collapsed, are not
                // counted.
                if (intNodeCount == 0)
                {
                    if (objDBCon.Delete(intMySelf))
                    {
                        this.RadAjaxManager1.Alert("Record(s) deleted successfully.");
                        // After a successful delete the tree is rebuilt from the root, so the
                        // removed node disappears.
                        CreateTree();
                    }
                    else
                        RadAjaxManager1.Alert("Unable to delete this record please try again.");
                }
                else
                {
                    RadAjaxManager1.Alert("Unable to delete this record please try again.");
                }

            }
            catch (Exception ex)
            {
                // The full exception text is logged, while the user only sees the generic failure
                // alert.
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "Delete", "Entitlement", "", ex.ToString());
                RadAjaxManager1.Alert("Unable to delete this record please try again.");
            }
            finally
            {
                objDBCon = null;
            }
        }
        private void ShowPage()
        {
            Response.Redirect("EntMaster.aspx");
        }

    }
}
