/*
 * On first load, fills pairs of hidden fields with pipe-joined names and matching keys for
 * documents, case types, plot types, plot uses, document types, types and sub types. The hidden
 * fields post back with the form, so they are filled only once. The page's Ajax handler acts only
 * on "saveDocInfo". It decodes and parses the grid XML held in hdnGridXML and saves one
 * document-process record for each document id in each grid row. In every pair, the names string
 * and the keys string line up by position.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using Telerik.WebControls;
using System.Collections.Generic;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;
namespace TELRELOR.Admin.CommonPages
{
    public partial class FilterDocs : System.Web.UI.Page
    {
        /// <summary>
        /// The hidden fields post back with the form, so the lists are built only on the first
        /// request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                fillDocumentName();
                fillCaseType();
                fillPlotType();
                fillPlotUse();
                fillDocType();
                fillType();
                fillSubTypeType();
            }
        }

        private void fillDocumentName()
        {
            string docNames = null;
            string docKeys = null;
            int iRow = 0;
            AutoDCR.SWC.Setup.BLL.NT_DocumentMaster objDocument = new AutoDCR.SWC.Setup.BLL.NT_DocumentMaster();
            List<AutoDCR.SWC.Setup.EL.NT_DocumentMaster> Document = objDocument.GetDocumentList();
            foreach (AutoDCR.SWC.Setup.EL.NT_DocumentMaster objNT_DocumentMaster in Document)
            {
                // Appending to a null string gives a leading separator. For documents A (id 5) and
                // B (id 7), the result is "|A|B" and "|5|7", so splitting on '|' yields an empty
                // first entry. With no documents, both values stay null.
                docNames = docNames + "|" + objNT_DocumentMaster.DocumentName;
                docKeys = docKeys + "|" + Convert.ToString(objNT_DocumentMaster.DocumentID);

                iRow++;
            }
            hdnUseEnums.Value = docNames;
            hdnUseEnumKeys.Value = docKeys;
        }
        private void fillCaseType()
        {
            string caseTypeNames = null;
            string caseTypeKeys = null;
            // Case Type : 2
            System.Data.DataTable dtEnums;
            // Names come from the "Name" column and keys from the "EnumId" column. A table with no
            // rows leaves both strings null.
            dtEnums = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetMst_ProposalMasterValues(ProposalMaster.enProposalMaster.CaseType);
            for (int iRow = 0; iRow < dtEnums.Rows.Count; iRow++)
            {
                caseTypeNames = caseTypeNames + "|" + Convert.ToString(dtEnums.Rows[iRow]["Name"]);
                caseTypeKeys = caseTypeKeys + "|" + Convert.ToString(dtEnums.Rows[iRow]["EnumId"]);
            }
            hidCaseTypeEnums.Value = caseTypeNames;
            hidCaseTypeEnumsKeys.Value = caseTypeKeys;
        }

        private void fillType()
        {
            string Names = null;
            string Keys = null;
            // Type : 50
            System.Data.DataTable dtEnums;
            // This uses the same lookup and column layout as fillCaseType, but for the Type master
            // list.
            dtEnums = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetMst_ProposalMasterValues(ProposalMaster.enProposalMaster.Type);
            for (int iRow = 0; iRow < dtEnums.Rows.Count; iRow++)
            {
                Names = Names + "|" + Convert.ToString(dtEnums.Rows[iRow]["Name"]);
                Keys = Keys + "|" + Convert.ToString(dtEnums.Rows[iRow]["EnumId"]);
            }
            hidTypeEnum.Value = Names;
            hidTypeEnumKeys.Value = Keys;
        }
        private void fillSubTypeType()
        {
            string subTypeTypeNames = null;
            string subTypeTypeKeys = null;
            // Sub Type : 51
            System.Data.DataTable dtEnums;
            // This uses the same lookup and column layout as fillCaseType, but for the SubType
            // master list.
            dtEnums = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetMst_ProposalMasterValues(ProposalMaster.enProposalMaster.SubType);
            for (int iRow = 0; iRow < dtEnums.Rows.Count; iRow++)
            {
                subTypeTypeNames = subTypeTypeNames + "|" + Convert.ToString(dtEnums.Rows[iRow]["Name"]);
                subTypeTypeKeys = subTypeTypeKeys + "|" + Convert.ToString(dtEnums.Rows[iRow]["EnumId"]);
            }
            hdnSubTypeEnum.Value = subTypeTypeNames;
            hdnSubTypeEnumKeys.Value = subTypeTypeKeys;
        }

        private void fillPlotType()
        {
            string PlotTypeNames = null;
            string PlotTypeKeys = null;
            // The list is fixed and not read from data: "Select " (with its trailing space) maps
            // to key 0 and "Plot1" maps to key 1.
            PlotTypeNames += "|Select |Plot1";
            PlotTypeKeys += "|0|1";
            hidPlotTypeEnums.Value = PlotTypeNames;
            hidPlotTypeEnumsKeys.Value = PlotTypeKeys;
        }
        private void fillPlotUse()
        {
            string PlotUseNames = null;
            string PlotUseKeys = null;
            int iRow = 0;
            AutoDCR.SWC.Setup.BLL.BP_Misc objPlotUse = new AutoDCR.SWC.Setup.BLL.BP_Misc();
            List<AutoDCR.SWC.Setup.EL.BP_Misc> Misc = new List<AutoDCR.SWC.Setup.EL.BP_Misc>();
            // Plot uses are the misc entries under parent id 1. Description is the display name
            // and ID is the key.
            Misc = objPlotUse.GetMyDetailByParentId(1);
            foreach (AutoDCR.SWC.Setup.EL.BP_Misc objBP_Misc in Misc)
            {
                PlotUseNames = PlotUseNames + "|" + objBP_Misc.Description;
                PlotUseKeys = PlotUseKeys + "|" + Convert.ToString(objBP_Misc.ID);

                iRow++;
            }
            hidPlotUseEnums.Value = PlotUseNames;
            hidPlotUseEnumsKeys.Value = PlotUseKeys;
        }
        private void fillDocType()
        {
            string DocTypeNames = null;
            string DocTypeKeys = null;
            foreach (string strDoc in new string[2] { "Conditional", "Mandatory" })
            {
                DocTypeNames = DocTypeNames + "|" + strDoc;
                // The key is the label's index in an identical two-item array. This gives
                // "|Conditional|Mandatory" with keys "|0|1", so Conditional is 0 and Mandatory is
                // 1.
                DocTypeKeys = DocTypeKeys + "|" + Array.IndexOf(new string[2] { "Conditional", "Mandatory" }, strDoc).ToString();
            }
            hidDocType.Value = DocTypeNames;
            hidDocTypeKeys.Value = DocTypeKeys;
        }

        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string arg = e.Argument;
            // Any argument other than "saveDocInfo" is ignored.
            switch (arg)
            {
                case "saveDocInfo":
                    savefilterDocs();
                    break;
            }
        }

        private void savefilterDocs()
        {
            string sMsg = "";
            AutoDCR.SWC.Setup.BLL.NT_DocumentProcess objNT_DocumentProcess = new AutoDCR.SWC.Setup.BLL.NT_DocumentProcess();
            AutoDCR.SWC.Setup.EL.NT_DocumentProcess objEL_NT_DocumentProcess = null;
            string[] strDoc = null;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The hidden field holds HTML-encoded XML, so it is decoded before parsing. Setting
            // XmlResolver to null stops the parser from fetching external DTDs or entities.
            doc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
            XmlNodeList anodelist;
            anodelist = doc.GetElementsByTagName("B");
            // Each child element of the first "B" element is one grid row. If no "B" element
            // exists, the indexer returns null and the foreach throws. A child that is not an
            // element, such as whitespace text, fails the XmlElement cast.
            foreach (XmlElement bnode in anodelist[0])
            {
                // DOCNM holds document ids separated by semicolons. For example, DOCNM="3;8"
                // produces two saves with DocumentID 3 and 8 that share the row's other
                // attributes. An empty segment, such as one from a trailing ";", makes
                // Convert.ToInt32 throw FormatException.
                strDoc = bnode.GetAttribute("DOCNM").Split(";".ToCharArray());
                for (int i = 0; i < strDoc.Length; i++)
                {               
                    objEL_NT_DocumentProcess = new AutoDCR.SWC.Setup.EL.NT_DocumentProcess();
                    // GetAttribute returns an empty string for a missing attribute, and the
                    // Convert calls throw FormatException on an empty string.
                    objEL_NT_DocumentProcess.CaseType = Convert.ToInt32(bnode.GetAttribute("CSTP"));
                    objEL_NT_DocumentProcess.DocumentType = Convert.ToInt32(bnode.GetAttribute("DOCTP"));
                    objEL_NT_DocumentProcess.PlotUse = Convert.ToInt32(bnode.GetAttribute("USE"));
                    objEL_NT_DocumentProcess.PlotAreaMin = Convert.ToInt64(bnode.GetAttribute("PAMin"));
                    objEL_NT_DocumentProcess.PlotAreaMax = Convert.ToInt64(bnode.GetAttribute("PAMax"));
                    objEL_NT_DocumentProcess.DocumentID = Convert.ToInt32(strDoc[i]);
                    // TYP and SUBTYP are parsed as bytes, so values outside 0–255 throw
                    // OverflowException.
                    objEL_NT_DocumentProcess.Type = Convert.ToByte(bnode.GetAttribute("TYP"));
                    objEL_NT_DocumentProcess.SubType = Convert.ToByte(bnode.GetAttribute("SUBTYP"));
                    // Records are saved one at a time. If a later row throws, the records already
                    // saved are not undone here.
                    objNT_DocumentProcess.Save(objEL_NT_DocumentProcess);
                    objEL_NT_DocumentProcess = null;
                }               
            }

            sMsg = "Documents details are Saved";
            // The script runs on the client after the Ajax response. The message is placed inside
            // single quotes in the script text.
            this.RadAjaxManager1.ResponseScripts.Add("Javascripts:clkMessage('" + sMsg + "')");
        }
    }
}
