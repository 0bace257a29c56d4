/*
 * Shows the product classification hierarchy as a Telerik tree and drives the document number list
 * shown beside it. On the first request CreateTree fetches the records and FillTree adds them
 * recursively. Clicking a node that is not a "pCategory", or an ajax request of "ShowOnUpdate",
 * adds a client call ReloadDocumentNumberList carrying the selected node's value. An ajax request
 * of "UpdateDocStatus" moves a numbering record between Draft and Published, using hidden fields
 * (HidID, hidStatus, hidDocTypeId) filled on the client together with the tree's current
 * selection.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Global;
using Telerik.Web.UI;

namespace TELRELOR.Admin.DNTemplate
{
    /// <summary>
    /// Class for Document Number List Master/Setup
    /// </summary>
    public partial class DNList : System.Web.UI.Page
    {
        /// <summary>
        /// On Page Load build the document tree
        /// </summary>
        /// <param name="sender">The page sender objeect</param>
        /// <param name="e">The event arguments</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The tree is built only on the first request, because CreateTree clears every node
            // and would lose the selection that the click and ajax handlers read on later
            // postbacks.
            if (!IsPostBack)
            {
                CreateTree();
            }
        }
        private void CreateTree()
        {
            // Clearing first stops a repeated call from adding every node twice; hidParent is
            // reset to "0" at the same time.
            RadTreeACL.Nodes.Clear();
            hidParent.Value = "0";

            AutoDCR.SWC.Setup.BLL.ProductClassification objProductClassificationBLL = new AutoDCR.SWC.Setup.BLL.ProductClassification();

            string strProdID = null;

            // The classification code is a fixed value here and is not read from the request.
            strProdID = "8";
            List<AutoDCR.SWC.Setup.EL.ProductClassification> lstRecords = objProductClassificationBLL.GetNodesByCode(strProdID, true);
            // An empty result leaves the tree with no nodes, since the Clear above has already
            // run.
            if (lstRecords.Count > 0)
                FillTree(lstRecords);
        }
        /// <summary>
        /// Adds each record and then recurses into its ProductClassifications, so child records are
        /// added only after their parent is in the tree. A record whose ParentId matches no node
        /// goes to the root. For example, Id 5 with ParentId 0 becomes a root node, and its child
        /// Id 9 with ParentId 5 then finds node "5" and goes under it.
        /// </summary>
        private void FillTree(List<AutoDCR.SWC.Setup.EL.ProductClassification> LstProductClassification)
        {
            RadTreeNode trnode = null;
            RadTreeNode parentNode;
            foreach (AutoDCR.SWC.Setup.EL.ProductClassification objProductClassification in LstProductClassification)
            {
                // The match is against node Value, which is set to the record Id below, so
                // ParentId must hold the parent's Id.
                parentNode = RadTreeACL.FindNodeByValue(Convert.ToString(objProductClassification.ParentId));
                trnode = new RadTreeNode();
                // The record's fields are stored as node attributes next to its text; NodeClick
                // reads only the "Type" attribute.
                trnode.Attributes.Add("Name", objProductClassification.Name);
                trnode.Attributes.Add("ID", Convert.ToString(objProductClassification.Id));
                trnode.Attributes.Add("Type", Convert.ToString(objProductClassification.Type));
                trnode.Attributes.Add("ParentId", Convert.ToString(objProductClassification.ParentId));
                trnode.Attributes.Add("Code", objProductClassification.Code);
                trnode.Attributes.Add("IsDocumentNuberingAllowed", Convert.ToString(objProductClassification.IsDocNumApplied));
                trnode.Attributes.Add("IsWorkFlowAttached", Convert.ToString(objProductClassification.IsFlowApplied));
                trnode.Value = objProductClassification.Id.ToString();
                trnode.Text = objProductClassification.Name;
                // Every child node is added during this same pass, so expanding a node needs no
                // trip to the server.
                trnode.ExpandMode = TreeNodeExpandMode.ClientSide;

                if (parentNode == null)
                {
                    RadTreeACL.Nodes.Add(trnode);
                }
                else
                {
                    parentNode.Nodes.Add(trnode);
                }
                if (objProductClassification.ProductClassifications.Count > 0)
                    FillTree(objProductClassification.ProductClassifications);

                trnode = null;
            }
        }
        protected void RadTreeACL_NodeClick(object sender, RadTreeNodeEventArgs e)
        {
            // A click with nothing selected does nothing.
            if (!string.IsNullOrEmpty(RadTreeACL.SelectedValue))
            {
                hidDocName.Value = RadTreeACL.SelectedNode.Text;
                hidDocStatus.Value = string.Empty;
                // A "pCategory" node only expands and clears hidDocName, and it triggers no list
                // reload.
                if (RadTreeACL.SelectedNode.Attributes["Type"] == "pCategory")
                {
                    RadTreeACL.SelectedNode.Expanded = true;
                    hidDocName.Value = "";
                }
                else
                {
                    // The selected value must parse as an int, or Convert.ToInt32 throws. The
                    // second argument is always empty because hidDocStatus was cleared just above.
                    RadAjaxManager2.ResponseScripts.Add("ReloadDocumentNumberList(" + Convert.ToInt32(RadTreeACL.SelectedValue) + ",'" + hidDocStatus.Value + "');");
                }
            }
        }
        protected void RadAjaxManager2_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string argument = e.Argument;
            // Any other argument does nothing.
            switch (argument)
            {
                case "ShowOnUpdate":
                    ShowOnUpdate();
                    break;

                case "UpdateDocStatus":
                    UpdateDocStatus();
                    break;
            }
        }
        /// <summary>
        /// Reads the numbering setup stored for DocumentID and the type in hidDocTypeId, copies its
        /// fields into a new entity and saves that entity. Fields not copied keep the new entity's
        /// defaults.
        /// </summary>
        private void Copy(int DocumentID)
        {
            AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber objCnfgDNBLL = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();
            AutoDCR.SWC.Setup.EL.CnfgDocumentNumber objCnfgDNBLLSrc = new AutoDCR.SWC.Setup.EL.CnfgDocumentNumber();
            AutoDCR.SWC.Setup.EL.CnfgDocumentNumber objCnfgDNBLLDest = new AutoDCR.SWC.Setup.EL.CnfgDocumentNumber();
            objCnfgDNBLLSrc = objCnfgDNBLL.GetDocumentByDocumentTypeId(DocumentID, Convert.ToInt32(hidDocTypeId.Value), "", -1);
            objCnfgDNBLLDest.DocID = objCnfgDNBLLSrc.DocID;
            objCnfgDNBLLDest.DocName = objCnfgDNBLLSrc.DocName;
            objCnfgDNBLLDest.Digits = objCnfgDNBLLSrc.Digits;
            objCnfgDNBLLDest.SeedValue = objCnfgDNBLLSrc.SeedValue;
            objCnfgDNBLLDest.Separator = objCnfgDNBLLSrc.Separator;
            objCnfgDNBLLDest.DocumentTypeID = (Enums.enDocumentType)Convert.ToInt32(hidDocTypeId.Value);
            objCnfgDNBLLDest.CalYearFormat = objCnfgDNBLLSrc.CalYearFormat;
            objCnfgDNBLLDest.FinYearFormat = objCnfgDNBLLSrc.FinYearFormat;
            objCnfgDNBLL.SaveDocumentNumber(objCnfgDNBLLDest);
            objCnfgDNBLLDest = null;
            objCnfgDNBLL = null;
        }
        /// <summary>
        /// txthid holds comma-separated text, and its second item replaces the selected node's
        /// Value before the reload. For example, "a,17" sets the value to "17" and the client is
        /// called with 17. Text with no comma leaves the value unchanged.
        /// </summary>
        private void ShowOnUpdate()
        {
            string[] items = null;
            string text = txthid.Value;
            items = text.Split(',');
            if (items.Length > 1)
            {
                RadTreeACL.SelectedNode.Value = items[1];
            }
            if (!string.IsNullOrEmpty(RadTreeACL.SelectedValue))
            {
                hidDocStatus.Value = string.Empty;
                RadAjaxManager2.ResponseScripts.Add("ReloadDocumentNumberList(" + Convert.ToInt32(RadTreeACL.SelectedValue) + ",'" + hidDocStatus.Value + "');");
            }
        }
        /// <summary>
        /// Toggles the record in HidID for the selected node and the type in hidDocTypeId, then
        /// asks the client to reload the list.
        /// </summary>
        private void UpdateDocStatus()
        {
            AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber objCnfgDNBLL = new AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber();
            // From Draft, the copy is saved first and only then is the record marked Published.
            if (Convert.ToInt32(hidStatus.Value) == (int)Enums.enDocStatus.Draft)
            {
                Copy(Convert.ToInt32(RadTreeACL.SelectedValue));
                objCnfgDNBLL.UpdateStatusByDocumentTypeId(Convert.ToInt32(HidID.Value), Convert.ToInt32(hidDocTypeId.Value), Enums.enDocStatus.Published);
                if (!string.IsNullOrEmpty(RadTreeACL.SelectedValue))
                {
                    hidDocStatus.Value = string.Empty;
                    RadAjaxManager2.ResponseScripts.Add("ReloadDocumentNumberList(" + Convert.ToInt32(RadTreeACL.SelectedValue) + ",'" + hidDocStatus.Value + "');");
                }
            }
            // This check reads the same hidStatus as the one above, which nothing here changes.
            // From Published, records for the selected node and type are deleted with the status
            // argument "0", and the record in HidID is set back to Draft.
            if (Convert.ToInt32(hidStatus.Value) == (int)Enums.enDocStatus.Published)
            {
                objCnfgDNBLL.DeleteByDocumentStatus(Convert.ToInt32(RadTreeACL.SelectedValue), Convert.ToInt32(hidDocTypeId.Value), "0");
                objCnfgDNBLL.UpdateStatusByDocumentTypeId(Convert.ToInt32(HidID.Value), Convert.ToInt32(hidDocTypeId.Value), Enums.enDocStatus.Draft);
                if (!string.IsNullOrEmpty(RadTreeACL.SelectedValue))
                {
                    hidDocStatus.Value = string.Empty;
                    RadAjaxManager2.ResponseScripts.Add("ReloadDocumentNumberList(" + Convert.ToInt32(RadTreeACL.SelectedValue) + ",'" + hidDocStatus.Value + "');");
                }
            }
        }
    }
}
