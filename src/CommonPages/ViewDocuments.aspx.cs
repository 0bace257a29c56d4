/*
 * Renders, for the proposal and link service in the query string, a list of submission documents
 * as HTML, each with its remark history, an attachment pop-up and a modal frame, and saves the
 * signed-in user's remarks on postback. Page_Load binds once on first request. GetDocumentList
 * fetches the rows, and BindDocuments turns each row into three pieces of markup for ltrDocuments,
 * ltrModels and ltrPopUps. The itabindex field is shared by BindDocuments, GetRemarkHistory and
 * GetAttachment, so ids built from it stay distinct. hidDocRemarkIDs carries the listed ids to
 * lnkSave_Click, and attachment paths reach lnkAttach_Click through hidAttachment.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AutoDCR.SWC.Global;
using System.Data;
using System.Text;
using System.IO;
using System.Web.UI.HtmlControls;

namespace TELRELOR.Admin.CommonPages
{
    public partial class ViewDocuments : System.Web.UI.Page
    {

        /// <summary>
        /// Proposal id from the query string, or 0 when it is missing or empty. It is accepted only
        /// if it parses as a 32-bit int, so "3000000000" gives 0 even though the property is long.
        /// </summary>
        public long iProposalID
        {
            get
            {

                if (Request.QueryString["iProposalID"] == null || string.IsNullOrEmpty(Request.QueryString["iProposalID"]))
                {
                    return 0;
                }
                else
                {
                    int iID;

                    if (int.TryParse(Request.QueryString["iProposalID"], out iID))
                    {
                        return Convert.ToInt64(Request.QueryString["iProposalID"]);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Link service id from the query string. A missing, empty or non-numeric value such as
        /// "abc" yields 0.
        /// </summary>
        public int iLinkServiceId
        {
            get
            {
                if (Request.QueryString["iLinkServiceId"] == null || string.IsNullOrEmpty(Request.QueryString["iLinkServiceId"]))
                {
                    return 0;
                }
                else
                {
                    int iID;

                    if (int.TryParse(Request.QueryString["iLinkServiceId"], out iID))
                    {
                        return Convert.ToInt32(Request.QueryString["iLinkServiceId"]);
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

        }
        /// <summary>
        /// The list is built only on the first request; postbacks that need fresh markup, such as
        /// lnkSave_Click, rebind it themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetDocumentList(iLinkServiceId, iProposalID);

            }
        }

        /// <summary>
        /// Loads the mandatory submission-document check list for the proposal and hands it to
        /// BindDocuments. Nothing is rendered when the data layer returns null.
        /// </summary>
        public void GetDocumentList(int piLinkServiceId, long plProposalID)
        {

            DataTable oDT = null;

            AutoDCR.SWC.Setup.BLL.NT_DocumentMaster oBLLDocMaster = new AutoDCR.SWC.Setup.BLL.NT_DocumentMaster();

            AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept IssueDeptID;

            if (piLinkServiceId == 0)
            {
                IssueDeptID = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.Architect;
            }
            else if (piLinkServiceId == 1)
            {
                IssueDeptID = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.Owner;
            }
            else
            {
                IssueDeptID = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;
            }

            IssueDeptID = AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enIssueDept.None;



            // Rows come back ordered by DocumentID, DocumentGroupID and SortID ascending.
            // BindDocuments relies on each row having the DocumentID, DocumentName, DocumentType
            // and ValidateRemarks columns.
            oDT = oBLLDocMaster.GetDocumentCheckList(AutoDCR.SWC.Setup.EL.NT_DocumentMaster.CaseType.None, AutoDCR.SWC.Setup.EL.NT_DocumentMaster.enDocumentType.Mandetory, plProposalID, IssueDeptID,
                false, 0, AutoDCR.SWC.Setup.EL.NT_DocumentMaster.DocumentGroup.Submission_Documents, -1, "  NTDM.DocumentID, DocumentGroupID, SortID ",
                SortDirection.Ascending, true, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
            if (oDT != null)
            {
                BindDocuments(oDT);
            }

        }

        /// <summary>
        /// Running counter for tabindex and element-id suffixes, advanced by BindDocuments,
        /// GetRemarkHistory and GetAttachment. Its value for one document depends on how many
        /// remarks and attachments the earlier documents had.
        /// </summary>
        int itabindex = 0;

        /// <summary>
        /// Builds three HTML strings in one pass over the rows: list items, Bootstrap modals
        /// holding an Attachment.aspx frame, and attachment pop-ups. Every element id is suffixed
        /// with the DocumentID so client script can address each document.
        /// </summary>
        private void BindDocuments(DataTable dtDoc)
        {
            StringBuilder sbDocuments = new StringBuilder();
            StringBuilder sbModels = new StringBuilder();
            StringBuilder sbPopUps = new StringBuilder();
            string DocumentID = string.Empty;
            string Class = string.Empty;
            string Title = string.Empty;
            string DocumentDesc = string.Empty;
            string sSaveButton = string.Empty;
            string sRemark = string.Empty;
            string sAttachment = string.Empty;
            string sDocRemarks = string.Empty;

            sDocRemarks = "$#$<div class='padding-10'><h3 class='text-white'>Html inside</h3>Tincidunt lobortis feugiat vivamus</div>$#$";

            // An empty table leaves all three literals empty and hidDocRemarkIDs unchanged.
            for (int i = 0; i < dtDoc.Rows.Count; i++)
            {
                DocumentID = Convert.ToString(dtDoc.Rows[i]["DocumentID"]);

                // Builds a comma-and-space list of the rendered ids. For rows 5, 7 and 9 this
                // gives "5, 7, 9", which lnkSave_Click later splits back apart.
                if (i == 0)
                {
                    hidDocRemarkIDs.Value = DocumentID;

                }
                else
                {
                    hidDocRemarkIDs.Value = hidDocRemarkIDs.Value + ", " + DocumentID;

                }
                DocumentDesc = Convert.ToString(dtDoc.Rows[i]["DocumentName"]);
                if (iProposalID > 0)
                {
                    sRemark = Convert.ToString(dtDoc.Rows[i]["ValidateRemarks"]);
                }
                sSaveButton = "";
                Title = getTitle(Convert.ToString(dtDoc.Rows[i]["DocumentType"]));
                // Row index 0 gets EvenBGColor, 1 gets OddBGColor, and so on, so colours
                // alternate.
                Class = getEvenOddClassName(i);
                sAttachment = "$#$<b>Verify this document?</b><br /> <br />  <button class='btn btn-primary' type='button' onclick='clkVerifyYes(" + DocumentID + ")' style='height:25px; font-size:15px; vertical-align:middle; padding-bottom:1px;padding-top:0px'>Yes</button>&nbsp;&nbsp;&nbsp;&nbsp;<button class='btn btn-primary' type='button' onclick='clkVerifyNo(" + DocumentID + ")' style='height:25px; font-size:15px; vertical-align:middle; padding-bottom:1px;padding-top:0px'>No</button>$#$";

                sbDocuments.AppendLine("<li id='li" + DocumentID + "' class='messages-item " + Class + "' style='padding-right: 0px'><a style='text-decoration:none'>");
                sbDocuments.AppendLine("<span class='messages-item-star' title='" + Title + "'>");

                // DocumentType "1" draws a red star; every other value, empty included, draws a
                // green one. This matches getTitle's Mandatory / Conditional Mandatory split.
                if (Convert.ToString(dtDoc.Rows[i]["DocumentType"]) == "1")
                {
                    sbDocuments.AppendLine("<i class='fa fa-star fa-1x' style='color:Red'></i></span>");
                }
                else
                {
                    sbDocuments.AppendLine("<i class='fa fa-star fa-1x' style='color:Green'></i></span>");
                }
                sbDocuments.AppendLine("<span class='messages-item-subject' style='margin-left: 2px;width:60%; color:Black'>" + DocumentDesc);
                sbDocuments.AppendLine("</span>");
                sbDocuments.AppendLine("<div class='messages-item-time'>");
                sbDocuments.AppendLine("<i id='iSave" + DocumentID + "' onclick='clkSave(" + DocumentID + ")' style='display: none; padding-right: 5px'>Save</i>");
                sbDocuments.AppendLine("&nbsp;<i id='iSaveSeperator" + DocumentID + "' style='display: none;' >|</i>&nbsp;");
                // The tabindex used here is the counter's value before this row's remarks and
                // attachments advance it further.
                sbDocuments.AppendLine("<i id='Attach" + DocumentID + "' tabindex='" + itabindex + "' class='dvAttach' onclick='clkAttachment(" + DocumentID + ")' style='padding-right: 5px'");
                sbDocuments.AppendLine(">View Documents</i>");
                itabindex = itabindex + 1;
                sbDocuments.AppendLine("</div>");

                sbDocuments.AppendLine("<span class='messages-item-subject' style='margin-left: 2px'>" + sSaveButton + "</span>");
                // Nests the hidden remark-history block for this document inside its list item.
                sbDocuments.AppendLine(GetRemarkHistory(DocumentID));
                sbDocuments.AppendLine("</a></li>");



                sbModels.AppendLine("<div class='modal fade' id='bs-example-modal-md" + DocumentID + "' tabindex='-1' role='dialog' aria-labelledby='myModalLabel' aria-hidden='true'>");
                sbModels.AppendLine("<div class='modal-dialog modal-dialog modal-md'>");
                sbModels.AppendLine("<div class='modal-content'>");
                sbModels.AppendLine("<div class='modal-body' style='position: static; background-color:White; padding-top:1px;'>");
                sbModels.AppendLine("<button type='button' class='close' data-dismiss='modal' aria-label='Close'><span aria-hidden='true'>&times;</span></button>");
                // The frame loads Attachment.aspx for this proposal and document. Its id lives
                // only in the rendered HTML, because this markup is written as literal text and
                // not parsed as a server control.
                sbModels.AppendLine("<iframe runat='server' id='ifrmDetails" + DocumentID + "' frameborder='0' marginheight='0' marginwidth='0' width='100%' scrolling='yes' height='200px' src='Attachment.aspx?iProposalID=" + iProposalID + "&iDocID=" + DocumentID + "'></iframe>");
                sbModels.AppendLine("</div>");
                sbModels.AppendLine("</div></div></div>");

                // Adds an empty string when the document has no attachments.
                sbPopUps.AppendLine(GetAttachment(DocumentID));

            }

            // Only the list markup is scanned for the $#$ marker, which becomes a double quote;
            // the modal and pop-up markup are written unchanged.
            ltrDocuments.Text = sbDocuments.ToString().Replace("$#$", "\"");

            ltrModels.Text = sbModels.ToString();

            ltrPopUps.Text = sbPopUps.ToString();

        }

        /// <summary>
        /// Zero and other even indices map to EvenBGColor; odd indices map to OddBGColor.
        /// </summary>
        private string getEvenOddClassName(int value)
        {
            if (value % 2 == 0)
                return "EvenBGColor";
            else
                return "OddBGColor";
        }
        /// <summary>
        /// Any value other than "1", including null or empty, is treated as conditional.
        /// </summary>
        private string getTitle(string value)
        {
            if (value == "1")
            {
                return "Mandatory";
            }
            else
            {
                return "Conditional Mandatory";
            }
        }
        /// <summary>
        /// Returns a hidden div for one document holding a table row per remark, followed by a
        /// textarea prefilled with the current user's own remark. It also holds an empty hidden
        /// input, hidRemark plus the id, which lnkSave_Click reads back from the posted form.
        /// </summary>
        private string GetRemarkHistory(string liID)
        {
            StringBuilder sbPopUps = new StringBuilder();
            string sPersonName = string.Empty;
            string sDesignation = string.Empty;
            string sRemarkDate = string.Empty;
            string sRemarks = string.Empty;
            bool blnEdit = false;
            string sRemarksOwn = string.Empty;

            sbPopUps.AppendLine("<div id='dvRemarksHis" + liID + "' style='display: none'>");
            sbPopUps.AppendLine("<table><tbody><tr><td width='20%'></td><td width='20%'></td><td width='10%'></td><td width='20%'></td><td width='30%'></td></tr>");
            AutoDCR.SWC.BLL.B_DocumentRemarks oclsDocRemarks = new AutoDCR.SWC.BLL.B_DocumentRemarks();
            List<AutoDCR.SWC.EL.B_DocumentRemarks> oDocRemarks = null;
            // Fetches every remark on this document for the current proposal; the list is iterated
            // directly.
            oDocRemarks = oclsDocRemarks.GetDocumentRemarks(iProposalID, Convert.ToInt32(liID), -1);

            foreach (AutoDCR.SWC.EL.B_DocumentRemarks item in oDocRemarks)
            {
                // Stored names use $ between parts, so "Ann$Lee" displays as "Ann Lee".
                sPersonName = item.PersonName.Replace("$", " ");
                sDesignation = item.DesignationName;
                sRemarkDate = item.RemarkDate.ToString("dd-MMM-yyyy");
                sRemarks = item.Remarks;
                // Compares each remark's author with the session login. If the user has several
                // remarks, the textarea ends up holding the last one in list order.
                if (Convert.ToInt32(Config.GetSession(Config.enConfigKeys.LoginID)) == item.RemarkBy)
                {
                    blnEdit = true;
                    sRemarksOwn = item.Remarks;
                }

                sbPopUps.AppendLine("<tr>");
                sbPopUps.AppendLine("<td><i class='fa fa-user' style='padding-right: 5px'>&nbsp;&nbsp;" + HttpUtility.HtmlEncode(sPersonName) + "</i></td>");
                sbPopUps.AppendLine("<td><span style='padding-right: 5px'>(" + sDesignation + ")</span></td>");
                sbPopUps.AppendLine("<td><span style='padding-right: 5px'>&nbsp;&nbsp;" + sRemarkDate + "</span></td>");
                // The span and hidden-input ids use the shared counter, so every remark on the
                // page gets its own suffix. For example, two remarks under a document rendered at
                // counter 3 use suffixes 3 and 4.
                sbPopUps.AppendLine("<td><span id='spnRemark" + itabindex + "' class='dvRemark'>&nbsp;&nbsp;View Remarks");
                sbPopUps.AppendLine(" <i tabindex='" + itabindex + "' class='ti-comment-alt'  style='padding-right: 5px;padding-left: 10px'></i></span>");
                sbPopUps.AppendLine("<input type='hidden' id='hdnRemark" + itabindex + "' value='" + HttpUtility.HtmlAttributeEncode(sRemarks) + "' /></td>");

                sbPopUps.AppendLine("<td></td>");
                sbPopUps.AppendLine("</tr>");

                itabindex = itabindex + 1;
            }
            sbPopUps.AppendLine("<span class='messages-item-content' style='margin-left: 2px;'>");
            // The remark is placed both as a value attribute and as encoded body text.
            sbPopUps.AppendLine("<textarea id='txtRemarks" + liID + "' cols='120' style='display: none;' value='" + HttpUtility.HtmlAttributeEncode(sRemarksOwn) + "'>" + HttpUtility.HtmlEncode(sRemarksOwn) + "</textarea>");
            sbPopUps.AppendLine("</span>");
            sbPopUps.AppendLine("</tbody></table>");


            sbPopUps.AppendLine("<span id='spnRemarks" + liID + "' name='spnRemarks" + liID + "' class='messages-item-content' style='margin-left: 2px;display: none;color: Black '></span>");
            sbPopUps.AppendLine("<input type=\"hidden\" name=\"hidRemark" + liID + "\" id=\"hidRemark" + liID + "\" value=\"\" />");
            sbPopUps.AppendLine("</div>");

            oclsDocRemarks = null;
            oDocRemarks = null;
            return sbPopUps.ToString();
        }
        /// <summary>
        /// Returns a hidden, absolutely positioned pop-up listing this document's attachments for
        /// the current proposal. Each file name is clickable and calls clkDownload with its
        /// AttachID.
        /// </summary>
        private string GetAttachment(string liID)
        {
            AutoDCR.SWC.BLL.Record_Attachments oclsAttachments = new AutoDCR.SWC.BLL.Record_Attachments();
            List<AutoDCR.SWC.EL.Record_Attachments> oAttachments = null;
            oAttachments = oclsAttachments.GetRecordAttachment(-1, 10, "-1", liID, iProposalID, -1, "", "AttachID", SortDirection.Ascending);

            StringBuilder sbPopUps = new StringBuilder();
            string sFilePath = string.Empty;

            // With no attachments the method returns an empty string and leaves the counter
            // unchanged.
            if (oAttachments.Count > 0)
            {
                sbPopUps.AppendLine("<div id='dvPopupAttach" + liID + "' class='dvpopupAttachment' style='display: none; position: absolute;");
                itabindex = itabindex + 1;
                sbPopUps.AppendLine("width: 200px; -webkit-border-radius: 15px; -moz-border-radius: 15px; border-radius: 15px;");
                sbPopUps.AppendLine("border: 1px solid #000000; background-color: #FFFFFF; -webkit-box-shadow: #B3B3B3 4px 4px 4px;");
                sbPopUps.AppendLine("-moz-box-shadow: #B3B3B3 4px 4px 4px; box-shadow: #B3B3B3 4px 4px 4px; cursor: pointer; ");
                sbPopUps.AppendLine("padding-top: 10px; padding-bottom: 10px;' ");

                sbPopUps.AppendLine(" onclick='closePopupAttach()' ");

                sbPopUps.AppendLine(" >");
                sbPopUps.AppendLine("<table cellpadding='0' cellspacing='0' width='100%' style='position: static;'>");
                sbPopUps.AppendLine("<tr><td width='2%'></td><td width='98%'></td><td width='2%'></td></tr>");
                sbPopUps.AppendLine("<tr><td></td><td style='color: #00005C; font-family: Calibri; font-size: 15px;'>");

                foreach (var item in oAttachments)
                {
                    sbPopUps.AppendLine("<span style='cursor: pointer; text-decoration: underline;font-family: Calibri; font-size: 15px;' onclick=\"clkDownload('" + item.AttachID + "')\">" + HttpUtility.HtmlEncode(item.AttachedFileName) + "</span><br />");
                    // Backslashes are swapped for "##" before the path is embedded, so
                    // "docs\a.pdf" becomes "docs##a.pdf". lnkAttach_Click reverses this.
                    sFilePath = item.Attachment.Replace("\\", "##");
                    sbPopUps.AppendLine("<div style='display: none;'><span id='attchFile" + item.AttachID + "'>" + HttpUtility.HtmlEncode(sFilePath) + "</span></div>");
                }

                sbPopUps.AppendLine("</td><td></td></tr></table></div>");
            }

            return sbPopUps.ToString();
        }

        /// <summary>
        /// Streams the file named in hidAttachment as a download. The "##" markers are turned back
        /// into backslashes and the result is appended to the upload folder's physical path.
        /// </summary>
        protected void lnkAttach_Click(object sender, EventArgs e)
        {
            string FilePath = "";
            string strPath = "";
            string strURL = "";
            FilePath = hidAttachment.Value.Replace("##", "\\");
            strPath = Config.UploadedFilePhysicalPath() + FilePath;
            strURL = Config.UploadedFilePath(true) + FilePath.Replace("\\", "/");

            // The download goes ahead only when ViewDrawings.IsInsideFolder accepts the combined
            // path for the upload root and the file exists; otherwise the postback writes nothing.
            if (ViewDrawings.IsInsideFolder(Config.UploadedFilePhysicalPath(), strPath) && System.IO.File.Exists(strPath))
            {
                System.IO.FileInfo fileInformation = new System.IO.FileInfo(strPath);
                if (fileInformation.Exists)
                {
                    Response.Clear();
                    // The download name is the segment after the first "$_$" in the stored file
                    // name, so "abc$_$plan.pdf" is sent as "plan.pdf".
                    string[] strFileNames = System.IO.Path.GetFileName(strPath).Split(new string[] { "$_$" }, StringSplitOptions.None);
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + strFileNames[1]);
                    Response.AddHeader("Content-Length", fileInformation.Length.ToString());
                    Response.ContentType = "application/octet-stream";
                    Response.WriteFile(fileInformation.FullName);
                    // Ends the request so no page markup is appended to the file bytes.
                    Response.End();
                }
                else
                {
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// Saves one remark per id listed in hidDocRemarkIDs for the signed-in user, then rebuilds
        /// the list so the new remarks show up.
        /// </summary>
        protected void lnkSave_Click(object sender, EventArgs e)
        {
            // Spaces are stripped and empty pieces dropped, so "5, 7, 9" yields the ids 5, 7 and
            // 9, and an empty field skips the loop.
            string[] DocID = hidDocRemarkIDs.Value.Replace(" ", "").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            AutoDCR.SWC.BLL.B_DocumentRemarks oDocRemarks = null;
            AutoDCR.SWC.EL.B_DocumentRemarks oEDocRemarks = null;
            for (int i = 0; i <= DocID.Length - 1; i++)
            {
                oDocRemarks = new AutoDCR.SWC.BLL.B_DocumentRemarks();
                // Loads any existing remark by this user on the document. The object's ID decides
                // below between Update and Save.
                oEDocRemarks = oDocRemarks.GetDetails(iProposalID, Convert.ToInt32(DocID[i]), Convert.ToInt32(Config.GetSession(Config.enConfigKeys.LoginID)));
                oEDocRemarks.ProposalID = iProposalID;
                oEDocRemarks.DocumentID = Convert.ToInt32(DocID[i]);
                // When the form has no hidRemark field for this id, the loaded remark text is kept
                // and only the date and author are refreshed.
                if (Request.Form["hidRemark" + DocID[i]] != null)
                {
                    oEDocRemarks.Remarks = Request.Form["hidRemark" + DocID[i]];
                }
                oEDocRemarks.RemarkDate = DateTime.Now;
                oEDocRemarks.RemarkBy = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.LoginID));
                if (oEDocRemarks.ID > 0)
                {
                    oDocRemarks.Update(oEDocRemarks);
                }
                else
                {
                    oDocRemarks.Save(oEDocRemarks);
                }
                oEDocRemarks = null;
                oDocRemarks = null;
            }
            // Rebinding is needed here because Page_Load binds only on the first request.
            GetDocumentList(iLinkServiceId, iProposalID);
        }
    }
}
