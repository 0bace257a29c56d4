/*
 * Copies an existing document-number format onto the series named by the query string. On first
 * load the dropdown is filled with product classification nodes under DocID. The client then sends
 * Ajax arguments through RadAjaxManager1. "getSeries" looks up the format for the selected entry
 * and shows its DocString in LblFormat. "Copy" reads that label, fetches the same format again
 * with its attribute rows, and saves them as a record for this series, so Copy depends on
 * getSeries having run first for the current selection.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Global;

using clsCnfgDocumentNumber = AutoDCR.SWC.Setup.BLL.CnfgDocumentNumber;
using CnfgDocumentNumber = AutoDCR.SWC.Setup.EL.CnfgDocumentNumber;

namespace TELRELOR.Admin.DNTemplate
{
    public partial class CpyFormat : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// Returns 0 when DocID is absent, empty or the text "undefined"; any other non-numeric
        /// value makes Convert.ToInt32 throw.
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
        /// Null when DocTypeName is absent from the query string.
        /// </summary>
        private string DocumentTypeName
        {
            get
            {
                return Request.QueryString["DocTypeName"];
            }
        }

        /// <summary>
        /// 0 when iDocTypeId is absent or empty; Copy casts it to the document type enum.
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
        /// Series record id from the ID query value, 0 when absent or empty; non-numeric text makes
        /// Convert.ToInt32 throw.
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

        protected void Page_Load(object sender, EventArgs e)
        {
            // The dropdown is filled only on the first request; later postbacks rely on the items
            // the control already holds.
            if (!IsPostBack)
            {
                
                FillDocumentType();
            }
        }

        #region fill Company
        private void FillDocumentType()
        {
            try
            {
                AutoDCR.SWC.Setup.BLL.ProductClassification objbpa = new AutoDCR.SWC.Setup.BLL.ProductClassification();
                System.Collections.Generic.List<AutoDCR.SWC.Setup.EL.ProductClassification> lst = new System.Collections.Generic.List<AutoDCR.SWC.Setup.EL.ProductClassification>();
                // BPA classification id passed to the node lookup as its last argument.
                Int32 intBPAClassID = ProductClassificationEnums.enPClassification.BPA.GetHashCode();
                // Child nodes under the DocID classification; an empty list still leaves the
                // "Select" entry added below.
                lst = objbpa.GetNodesByParentId(DocumentID, true, false, false, intBPAClassID);
                if (lst.Count > 0)
                {
                    cboDocument.DataSource = lst;
                    cboDocument.DataTextField = "Name";
                    cboDocument.DataValueField = "Id";
                    cboDocument.DataBind();
                }
                // The "Select" entry is inserted even when the lookup returned nothing, and its
                // value "-1" is what GetSeries tests to detect that nothing is chosen.
                cboDocument.Items.Insert(0, "Select");
                cboDocument.Items[0].Value = "-1";
                cboDocument.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        } 
        #endregion

        #region Events

        #region RadAjaxManager1_AjaxRequest
        /// <summary>
        /// Dispatches on the Ajax argument; any other value does nothing.
        /// </summary>
        protected void RadAjaxManager1_AjaxRequest(object sender, Telerik.Web.UI.AjaxRequestEventArgs e)
        {
            string sType = e.Argument;

            switch (sType)
            {
                case "getSeries":
                    GetSeries();
                    break;
                case "Copy":
                    Copy();
                    break;
            }
        } 
        #endregion 
        #endregion

        #region "GetSeries"

        private void GetSeries()
        {
            clsCnfgDocumentNumber objDocuNumConfig = new clsCnfgDocumentNumber();
            CnfgDocumentNumber objCnfgDocuNum = new CnfgDocumentNumber();

            if (cboDocument.SelectedValue != "-1")
            {
                // Looks up with -1 as the last argument, the same value Copy uses, so both see the
                // same record.
                objCnfgDocuNum = objDocuNumConfig.GetDocumentByDocumentTypeId(DocumentID, Convert.ToInt32(cboDocument.SelectedValue), "", -1);
                // A record id of 0 or less shows "-", which Copy treats as no format.
                if (objCnfgDocuNum.ID > 0 && objCnfgDocuNum.ToString() != string.Empty) LblFormat.Text = objCnfgDocuNum.DocString;
                else
                    LblFormat.Text = "-";
            }
            else
            {
                // Reached when the "Select" entry (value "-1") is chosen.
                RadAjaxManager1.ResponseScripts.Add("radalert('Please select Company.', 330, 100, 'Alert', null,null);");
            }
        } 
        #endregion
        #region "Copy"

        private void Copy()
        {
            // LblFormat holds the result of the last getSeries call; empty or "-" means no format
            // was found.
            if (LblFormat.Text != string.Empty && LblFormat.Text != "-" && LblFormat.Text != "")
            {
                clsCnfgDocumentNumber objCnfgDocuNum = new clsCnfgDocumentNumber();
                CnfgDocumentNumber item = new CnfgDocumentNumber();
                CnfgDocumentNumber cpyFrmt = new CnfgDocumentNumber();
                
                // The source format is fetched again with the same arguments GetSeries used, so it
                // matches what the label showed.
                cpyFrmt = objCnfgDocuNum.GetDocumentByDocumentTypeId(DocumentID, Convert.ToInt32(cboDocument.SelectedValue), "", -1);


                // The target takes the ID from the query string (0 when absent) rather than the
                // source's ID; only the format fields below come from the source.
                item.ID = DocNmConfigID;
                item.DocID = cpyFrmt.DocID;
                item.DocName = cpyFrmt.DocName;
                item.Digits = cpyFrmt.Digits;
                item.SeedValue = cpyFrmt.SeedValue;
                item.Separator = cpyFrmt.Separator;
                // Document type, active status and organisation come from this request and the
                // session, not from the source.
                item.DocumentTypeID = (Enums.enDocumentType)iDocTypeId;
                item.CalYearFormat = cpyFrmt.CalYearFormat;
                item.FinYearFormat = cpyFrmt.FinYearFormat;
                item.DocStatus = Enums.enDocStatus.Active;
                item.OrgId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.Org_WORK_ID));
                // Passes cpyFrmt itself along with its id; cpyFrmt.DocumentNumberList is read
                // right after.
                objCnfgDocuNum.GetDocNumberAttributes(cpyFrmt.ID, cpyFrmt);
                if (cpyFrmt.DocumentNumberList.Count > 0)
                {
                    CnfgDocNumberAttributes attr;
                    foreach (CnfgDocNumberAttributes fmt in cpyFrmt.DocumentNumberList)
                    {
                        attr = new CnfgDocNumberAttributes();
                        {
                            attr.Prefix = fmt.Prefix;
                            attr.AttributeName = fmt.AttributeName;
                            attr.Suffix = fmt.Suffix;
                            attr.Separator = fmt.Separator;
                            // The flag's hash code is converted to bool, so any nonzero code
                            // becomes true; NewSeries below is handled the same way.
                            attr.Display = Convert.ToBoolean(fmt.Display.GetHashCode());
                            attr.SortOrder = fmt.SortOrder;
                            attr.NewSeries = Convert.ToBoolean(fmt.NewSeries.GetHashCode());
                            attr.AttributeID = fmt.AttributeID;
                            attr.AttributeAbbreviation = fmt.AttributeAbbreviation;
                            // Copied rows are always marked not deleted.
                            attr.Deleted = false;
                            item.DocumentNumberList.Add(attr);
                        };
                    }
                    // Saved only when the source had at least one attribute row.
                    objCnfgDocuNum.SaveDocumentNumber(item);
                    // Stores "id,DocID" for the client, e.g. record 12 under DocID 5 gives "12,5".
                    hidDocId.Value = item.ID.ToString() + "," + DocumentID.ToString();
                    RadAjaxManager1.Alert("Data Saved Successfully");
                    // clkClose is queued after the alert.
                    RadAjaxManager1.ResponseScripts.Add("clkClose();");
                }
                else
                {
                    // A format with no attribute rows is not copied.
                    RadAjaxManager1.ResponseScripts.Add("radalert('Error!! Please contact Admin.', 330, 100, 'Alert', null, null);");
                }
            }
            else
            {
                RadAjaxManager1.ResponseScripts.Add("radalert('Number Format is not available for this Company.', 330, 100, 'Alert', null, null);");
            }
        }

        #endregion
    }
}
