/*
 * Edits one document-number series, chosen by the ID query value, for the document given by DocID.
 * First load reads DocumentConfigList.xml under the organisation path and lists in rtvConfigList
 * the entries that apply to this document. It then sets a "/" separator and 4 digits as defaults,
 * which FillDetails replaces with stored values when ID is above 0. The "Save" and "Delete" Ajax
 * arguments both run SaveDetails, which builds one record from the form fields and the attribute
 * grid XML posted in hdnGridXML and saves it. On "Save" it first either copies the existing series
 * for the document type (status Copied) or calls DeleteByDocumentStatus.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

using Telerik.Web.UI;
using Telerik.WebControls;

using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Global;

using clsCnfgDocumentNumber = AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber;
using CnfgDocumentNumber = AutoDCR.SWC.Setup.EL.CnfgDocumentNumber;

namespace TELRELOR.Admin.DNTemplate
{
    public partial class DNSeriesList : System.Web.UI.Page
    {
        #region Private Properties

        /// <summary>
        /// Returns 0 when DocID is absent, empty or "undefined"; other non-numeric text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private int DocumentID
        {
            get
            {
                if (Request.QueryString["DocID"] == null || Request.QueryString["DocID"] == "undefined" || string.IsNullOrEmpty(Request.QueryString["DocID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["DocID"]);
                }
            }
        }

        /// <summary>
        /// Shown as the heading and saved as DocName; null when absent.
        /// </summary>
        private string DocumentTypeName
        {
            get
            {
                return Request.QueryString["DocTypeName"];
            }
        }

        /// <summary>
        /// Document type id, 0 when absent; cast to the document type enum on save and copy.
        /// </summary>
        private int iDocTypeId
        {
            get
            {
                if (Request.QueryString["iDocTypeId"] == null || string.IsNullOrEmpty(Request.QueryString["iDocTypeId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iDocTypeId"]);
                }
            }
        }

        /// <summary>
        /// 0 when ID is absent; FillDetails only loads stored values, and SaveDetails only sets
        /// doc.ID, when it is above 0.
        /// </summary>
        private int DocNmConfigID
        {
            get
            {
                if (Request.QueryString["ID"] == null || string.IsNullOrEmpty(Request.QueryString["ID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["ID"]);
                }
            }
        }

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Kept in a hidden field so client script can read the record id.
                hidDocNmConfigID.Value = DocNmConfigID.ToString();
                XmlDocument xmlDoc = null;
                XmlNode nodeTree = null;
                XmlNode nodeOrg = null;
                XmlNode nodeBPA = null;

                lblDocName.InnerText = DocumentTypeName;
                RadTreeNode rtNod;

                // The config file lives under Config.ORGPath(); XmlDocument.Load throws if it is
                // missing or malformed.
                String sFile = Config.ORGPath() + "\\DocumentConfigList.xml";
                xmlDoc = new XmlDocument();
                xmlDoc.Load(sFile);
                nodeTree = xmlDoc.SelectSingleNode("Tree");

                if (nodeTree != null)
                {
                    foreach (XmlNode nodeBPAs in nodeTree.ChildNodes)
                    {
                        nodeBPA = nodeBPAs;
                        if (nodeBPA.Attributes != null)
                        {
                            // Only top-level nodes whose Code equals the classification code of
                            // DocID contribute children; each such node is expected to carry a
                            // Code attribute.
                            if (nodeBPA.Attributes["Code"].Value == clsSetupCommon.GetProductclassificationCode(DocumentID))
                            {
                                foreach (XmlNode nodeOrgs in nodeBPA.ChildNodes)
                                {
                                    nodeOrg = nodeOrgs;
                                    rtNod = new RadTreeNode();
                                    // A child becomes a tree node only when IsDocNumApplied is
                                    // exactly "1"; the node created for any other child is
                                    // discarded.
                                    if (nodeOrg.Attributes["IsDocNumApplied"].Value == "1")
                                    {

                                        rtNod.Value = nodeOrg.Attributes["Value"].Value;
                                        rtNod.Text = nodeOrg.Attributes["Text"].Value;
                                        rtvConfigList.Nodes.Add(rtNod);
                                    }
                                    rtNod = null;
                                }
                            }
                        }
                    }
                }
                nodeTree = null;
                rtNod = null;
                xmlDoc = null;
                // Defaults for a new series; FillDetails overwrites them when an existing record
                // is loaded.
                radSeparator.Text = "/";
                radDigits.Text = "4";
                FillDetails();
            }
        }
        #endregion

        #region FillDetails

        private void FillDetails()
        {
            clsCnfgDocumentNumber objDocuNumConfig = new clsCnfgDocumentNumber();
            CnfgDocumentNumber objCnfgDocuNum = new CnfgDocumentNumber();

            // Called even for ID 0, but its result is used only when ID is above 0.
            objCnfgDocuNum = objDocuNumConfig.GetDocNumberDetails(DocNmConfigID);

            if (DocNmConfigID > 0)
            {
                CnfgDocumentNumber doc = objCnfgDocuNum;
                // An unset char separator ('\0') is shown as "/", matching the new-series default.
                radSeparator.Text = doc.Separator.ToString().Replace("\0", "/");
                radStartWith.Text = doc.SeedValue.ToString();
                hidText.Text = doc.ID.ToString();
                radDigits.Text = doc.Digits.ToString();
                // The status list value is the enum's integer, which SaveDetails parses back.
                cboStatus.Value = ((int)doc.DocStatus).ToString();
                // The start value cannot be changed once the series exists.
                radStartWith.Enabled = false;
                ddlCalYearFormat.Value = doc.CalYearFormat.ToString();
                ddlFinYearFormat.Value = doc.FinYearFormat.ToString();
            }
        }
        #endregion

        #region RadAjaxManager1_AjaxRequest

        /// <summary>
        /// Handles the client-side Ajax call whose argument names the action, then queues the
        /// success alert.
        /// </summary>
        protected void RadAjaxManager1_AjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
        {
            string sType = e.Argument;

            switch (sType)
            {
                // SaveDetails runs first; an exception from it stops the alert script from being
                // queued.
                case "Save":
                    SaveDetails("Save");
                    RadAjaxManager1.ResponseScripts.Add("radalert('Data saved successfully.', 330, 100, 'Save', clkClose(), null);");
                    break;
                // "Delete" takes the same save path; SaveDetails only skips its status branch for
                // it.
                case "Delete":
                    SaveDetails("Delete");
                    RadAjaxManager1.ResponseScripts.Add("radalert('Data deleted successfully.', 330, 100, 'Save', clkClose(), null);");
                    break;
            }
        }
        #endregion

        #region SaveDetails

        private void SaveDetails(string sCondition)
        {
            CnfgDocumentNumber objCnfgDocNum = new CnfgDocumentNumber();
            clsCnfgDocumentNumber objBLCnfgDocNum = new clsCnfgDocumentNumber();
            CnfgDocumentNumber doc;

            // doc and objCnfgDocNum are the same instance, so every field set on doc is part of
            // the record saved at the end.
            doc = objCnfgDocNum;

            objBLCnfgDocNum.GetDocNumberDetails(DocNmConfigID);

            doc.DocID = DocumentID;
            doc.DocName = lblDocName.InnerText;
            doc.OrgId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.Org_WORK_ID));
            // Empty fields keep the new instance's defaults; the separator must be exactly one
            // character or Convert.ToChar throws, e.g. "/" works but "//" does not.
            if (radSeparator.Text != string.Empty) doc.Separator = Convert.ToChar(radSeparator.Text);
            if (radStartWith.Text != string.Empty) doc.SeedValue = Convert.ToInt32(radStartWith.Text);
            if (radDigits.Text != string.Empty) doc.Digits = Convert.ToInt32(radDigits.Text);
            // Enum.Parse accepts the integer text from the status list, e.g. the value of Copied.
            doc.DocStatus = (Enums.enDocStatus)Enum.Parse(typeof(Enums.enDocStatus), cboStatus.Value);
            if (sCondition == "Save")
            {
                // With status Copied the existing series for this document type is copied into a
                // record before this one is saved.
                if (Convert.ToInt32(cboStatus.Value) == (int)Enums.enDocStatus.Copied)
                {
                    Copy(DocumentID);
                }
                else
                {
                    // For any other status DeleteByDocumentStatus is called with the document, the
                    // type and "0".
                    objBLCnfgDocNum.DeleteByDocumentStatus(DocumentID, iDocTypeId, "0");
                }
            }
            doc.CalYearFormat = Convert.ToInt32(ddlCalYearFormat.Value);
            doc.FinYearFormat = Convert.ToInt32(ddlFinYearFormat.Value);
            doc.DocumentTypeID = (Enums.enDocumentType)iDocTypeId;
            // With ID 0 the record keeps its default ID.
            if (DocNmConfigID > 0) doc.ID = DocNmConfigID;

            XmlDocument xmlDoc = new XmlDocument();
            // No resolver is set, so the grid XML is parsed without fetching external DTDs or
            // entities.
            xmlDoc.XmlResolver = null;
            string sValues = string.Empty;
            sValues = hdnGridXML.Value;
            // An empty, null or "0" grid value skips the attribute rows; the series itself is
            // still saved below.
            if (sValues != "" && sValues != null && sValues != "0")
            {
                // The hidden field carries HTML-encoded XML, so it is decoded before parsing.
                xmlDoc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
                // Only the children of the first "B" element are read as attribute rows; a grid
                // with no "B" element adds none.
                XmlNodeList nodelist = xmlDoc.GetElementsByTagName("B");
                if (nodelist.Count > 0)
                {
                    foreach (XmlElement node in nodelist[0])
                    {
                        CnfgDocNumberAttributes docAttr = new CnfgDocNumberAttributes();

                        // GetAttribute returns an empty string for a missing attribute, so a row
                        // without ID keeps the default ID; a positive ID marks an existing
                        // attribute row.
                        if (node.GetAttribute("ID") != null && node.GetAttribute("ID").Trim() != string.Empty)
                        {
                            if (Convert.ToInt32(node.GetAttribute("ID")) > 0)
                            {
                                objBLCnfgDocNum.GetDocNumberAttributes(Convert.ToInt32(node.GetAttribute("ID")), objCnfgDocNum);
                                docAttr.ID = Convert.ToInt32(node.GetAttribute("ID"));

                            }
                        }
                        if (node.GetAttribute("PRFX") != null)
                        {
                            docAttr.Prefix = node.GetAttribute("PRFX");
                        }
                        docAttr.AttributeName = node.GetAttribute("ATTR");

                        if (node.GetAttribute("SFX") != null)
                        {
                            docAttr.Suffix = node.GetAttribute("SFX");
                        }

                        docAttr.Separator = node.GetAttribute("SPTR");

                        // DISP counts as true for any non-blank value other than "0" after
                        // trimming, e.g. "1" gives true and " 0 " gives false; NSRS and DEL below
                        // follow the same rule.
                        if (node.GetAttribute("DISP") != null && node.GetAttribute("DISP").Trim() != string.Empty && node.GetAttribute("DISP").Trim() != "0")
                        {
                            docAttr.Display = true;
                        }
                        else
                        {
                            docAttr.Display = false;
                        }

                        // ORDR must hold an integer; empty text makes Convert.ToInt32 throw.
                        docAttr.SortOrder = Convert.ToInt32(node.GetAttribute("ORDR"));

                        // A "Serial Number" row never starts a new series, whatever NSRS says.
                        if (docAttr.AttributeName != "Serial Number")
                        {
                            if (node.GetAttribute("NSRS") != null && node.GetAttribute("NSRS").Trim() != string.Empty && node.GetAttribute("NSRS").Trim() != "0")
                            {
                                docAttr.NewSeries = true;
                            }
                            else
                            {
                                docAttr.NewSeries = false;
                            }
                        }
                        else docAttr.NewSeries = false;
                        docAttr.AttributeID = node.GetAttribute("ATTRID");
                        docAttr.AttributeAbbreviation = node.GetAttribute("ABBR");
                        if (node.GetAttribute("DEL") != null && node.GetAttribute("DEL").Trim() != string.Empty && node.GetAttribute("DEL").Trim() != "0")
                        {
                            docAttr.Deleted = true;
                        }
                        else
                        {
                            docAttr.Deleted = false;
                        }

                        objCnfgDocNum.DocumentNumberList.Add(docAttr);
                    }
                }
            }

            // Saves the header with every attribute row gathered above, including rows flagged as
            // deleted.
            objBLCnfgDocNum.SaveDocumentNumber(objCnfgDocNum);
            // Resets the hidden status flag to "0" after each save.
            hdnKPStatus.Value = "0";
            // Stores "id,DocID" for the client, e.g. record 12 under DocID 5 gives "12,5".
            hidDocId.Value = objCnfgDocNum.ID.ToString() + "," + DocumentID.ToString();
            objBLCnfgDocNum = null;
        }

        #endregion

        #region "Copy"

        /// <summary>
        /// The parameter has the same name as the DocumentID property and hides it here;
        /// SaveDetails passes the property's value.
        /// </summary>
        private void Copy(int DocumentID)
        {

            clsCnfgDocumentNumber objCnfgDocuNum = new clsCnfgDocumentNumber();
            CnfgDocumentNumber item = new CnfgDocumentNumber();
            CnfgDocumentNumber cpyFrmt = new CnfgDocumentNumber();


            int intCurrBody = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.Org_WORK_ID));
            // Passes the session organisation id as the last argument, where the copy page's
            // lookup passes -1.
            cpyFrmt = objCnfgDocuNum.GetDocumentByDocumentTypeId(DocumentID, iDocTypeId, "", intCurrBody);


            // Only the header fields are copied; no ID, status or attribute rows are set on the
            // new record.
            item.DocID = cpyFrmt.DocID;
            item.DocName = cpyFrmt.DocName;
            item.Digits = cpyFrmt.Digits;
            item.SeedValue = cpyFrmt.SeedValue;
            item.Separator = cpyFrmt.Separator;
            item.DocumentTypeID = (Enums.enDocumentType)iDocTypeId;
            item.CalYearFormat = cpyFrmt.CalYearFormat;
            item.FinYearFormat = cpyFrmt.FinYearFormat;
            item.OrgId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.Org_WORK_ID));
            objCnfgDocuNum.SaveDocumentNumber(item);

            item = null;
            objCnfgDocuNum = null;
        }
        #endregion
    }
}
