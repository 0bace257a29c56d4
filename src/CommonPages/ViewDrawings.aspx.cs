/*
 * Lists the attachments of one document as HTML list items and streams a chosen attachment back as
 * a download. On the first request Page_Load passes the iDocid query value to GetDrawingsList,
 * which loads attachments through VMsgDocument and hands them to BindDocuments to render into
 * ltrDocuments. Each item keeps its attachment path in a hidden span, with ## in place of
 * backslashes and #_# in place of ampersands. lnkAttach_Click reads a path of that form from
 * hidAttachment and reverses the replacements. It then confirms with IsInsideFolder that the path
 * resolves under the upload folder and writes the file to the response.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;
using AutoDCR.SWC.EL;
using AutoDCR.SWC.BLL;


namespace TELRELOR.Admin.CommonPages
{
    public partial class ViewDrawings : System.Web.UI.Page
    {
        #region " Page Events "
        /// <summary>
        /// Missing, empty or non-integer values give 0; because of the int.TryParse test, a number
        /// outside the int range such as 3000000000 also gives 0 even though the property is long.
        /// </summary>
        public long iProposalID
        {
            get
            {
                if (Request.QueryString["iProposalID"] == null | string.IsNullOrEmpty(Request.QueryString["iProposalID"]))
                {
                    return 0;
                }
                else
                {
                    int i;
                    bool isNumeric = int.TryParse(Request.QueryString["iProposalID"], out i);
                    if (isNumeric)
                        return Convert.ToInt64(Request.QueryString["iProposalID"]);
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// Same rules as iProposalID, applied to the iMsgID parameter.
        /// </summary>
        public long iMsgID
        {
            get
            {
                if (Request.QueryString["iMsgID"] == null | string.IsNullOrEmpty(Request.QueryString["iMsgID"]))
                {
                    return 0;
                }
                else
                {
                    int i;
                    bool isNumeric = int.TryParse(Request.QueryString["iMsgID"], out i);
                    if (isNumeric)
                        return Convert.ToInt64(Request.QueryString["iMsgID"]);
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// Missing or empty gives 0; any other value must be numeric text in int range, since
        /// Convert.ToInt32 throws otherwise.
        /// </summary>
        public int iDocid
        {
            get
            {
                if (Request.QueryString["iDocid"] == null | string.IsNullOrEmpty(Request.QueryString["iDocid"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iDocid"]);
                }
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request so an error set by an earlier download attempt is not shown
            // again.
            hidErrMsg.Value = "";
            if (!IsPostBack)
            {
                // Only the first request builds the list; the iDocid value is what GetDrawingsList
                // receives as its lmsgid argument.
                GetDrawingsList(iDocid);
            }
           
        }


        /// <summary>
        /// Gets all the Attached Document Based on Message ID
        /// </summary>
        /// <param name="lmsgid"></param>
        public void GetDrawingsList(long lmsgid)
        {

            VMsgDocument oMsgDocument = new VMsgDocument();

            oMsgDocument.GetDocumentById(lmsgid, 0);

            ArrayList arrAttachment = new ArrayList();
            arrAttachment = oMsgDocument.MyAttachments;
            // With no attachments BindDocuments is not called, leaving ltrDocuments as the markup
            // declares it.
            if (arrAttachment.Count > 0)
            {
                BindDocuments(arrAttachment);
            }




        }
        /// <summary>
        /// Bind Data to Document Data List
        /// </summary>
        /// <param name="arrList"></param>
        private void BindDocuments(ArrayList arrList)
        {
            // icnt counts rendered rows so getEvenOddClassName can alternate the row class.
            int icnt = 0;
            StringBuilder itemtemplate = new StringBuilder();
            string rowClass = string.Empty;
            string id = string.Empty;
            string attachment = string.Empty;
            string attachedby = string.Empty;
            string attachdate = string.Empty;
            string attachFileNm = string.Empty;
            string remarks = string.Empty;
            foreach (clsAttachment atch in arrList)
            {
                id = atch.AttachID.ToString();
                attachment = atch.Attachment;
                attachedby = atch.AttachedBy.ToString();
                attachdate = atch.AttachedOn.ToLongDateString();
                attachFileNm = atch.AttachedFileName;
                remarks = atch.Remarks;

                // Row 0 gets EvenBGColor, row 1 OddBGColor, row 2 EvenBGColor, and so on.
                rowClass = getEvenOddClassName(icnt);
                itemtemplate.AppendLine("<li id='li" + id + "' class='messages-item " + rowClass + "' style='padding-right: 0px'><a style='text-decoration:none'>");
                itemtemplate.AppendLine("<span class='messages-item-star'>");
                itemtemplate.AppendLine("<i class='fa fa-star fa-1x' style='color:Green'></i></span>");
                // The file name, like the remarks below, is HTML-encoded because it is inserted
                // into markup as text.
                itemtemplate.AppendLine("<span class='messages-item-subject' style='margin-left: 2px;width:60%; color:Black'>" + HttpUtility.HtmlEncode(attachFileNm));
                itemtemplate.AppendLine("</span>");
                itemtemplate.AppendLine("<div class='messages-item-time'>");

                // tabindex comes from the page-level counter itabindex, so items get 0, 1, 2 in
                // list order; clkDownload receives the numeric attachment id.
                itemtemplate.AppendLine("<i id='Attach" + id + "' tabindex='" + itabindex + "' class='dvAttach' onclick='clkDownload(" + id + ")' style='padding-right: 5px'");
                itabindex++;

                // lnkAttach_Click undoes both replacements, e.g. Docs\a&b.pdf is stored as
                // Docs##a#_#b.pdf and restored to Docs\a&b.pdf.
                attachment = attachment.Replace(@"\", "##");
                attachment = attachment.Replace(@"&", "#_#");
                     
                itemtemplate.AppendLine(">Download</i>");
                // The hidden span's id is attchFile plus the attachment id, which ties it to the
                // Download element with the same id suffix.
                itemtemplate.AppendLine("<div style='display: none;'><span id='attchFile" + id + "'>" + HttpUtility.HtmlEncode(attachment) + "</span></div>");
                itemtemplate.AppendLine("</div>");
                itemtemplate.AppendLine("<span class='messages-item-subject' style='margin-left: 2px'>" + HttpUtility.HtmlEncode(remarks) + "</span>");
                itemtemplate.AppendLine("</a></li>");

                icnt++;
            }

            // The whole list is written at once as literal markup.
            ltrDocuments.Text = itemtemplate.ToString();
        }

        private string getEvenOddClassName(int value)
        {
            // Even indices (0, 2, 4) map to EvenBGColor, odd ones to OddBGColor.
            if (value % 2 == 0)
                return "EvenBGColor";
            else
                return "OddBGColor";
        }

        protected void lnkAttach_Click(object sender, EventArgs e)
        {
            FileInfo oFile;
            string[] oFileToken;
            string sRelativeFileName, sServerFullFileName, sFullURL;
            sRelativeFileName = "";
            sServerFullFileName = "";
            sFullURL = "";
            // Reverses the encoding from BindDocuments: ## back to a backslash first, then #_#
            // back to &.
            sRelativeFileName = hidAttachment.Value.Replace(@"##", @"\");

            sRelativeFileName = sRelativeFileName.Replace(@"#_#", "&");
            // The relative path is appended directly to the configured physical upload folder.
            sServerFullFileName = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath() + sRelativeFileName;

             sFullURL = AutoDCR.SWC.Global.Config.UploadedFilePath(true) + sRelativeFileName.Replace(@"\", @"/");

            // IsInsideFolder resolves any .. segments, so a relative path that climbs out of the
            // upload folder is refused with the same message as a missing file.
            if (IsInsideFolder(AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath(), sServerFullFileName) && File.Exists(sServerFullFileName))
            {
                oFile = new FileInfo(sServerFullFileName);
                if (oFile.Exists)
                {
                    Response.Clear();
                    // Stored file names are expected to contain $_$; the part after the first
                    // marker becomes the download name, e.g. 17$_$plan.pdf is offered as plan.pdf.
                    // A name without the marker has no element 1, so the indexer throws.
                    oFileToken = Path.GetFileName(sServerFullFileName).Split(new string[] { "$_$" }, StringSplitOptions.None);
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + oFileToken[1]);
                    Response.AddHeader("Content-Length", oFile.Length.ToString());
                    Response.ContentType = "application/octet-stream";
                    Response.WriteFile(oFile.FullName);
                    // Response.End stops further page processing so no page markup follows the
                    // file bytes.
                    Response.End();
                }
                else
                {
                    hidErrMsg.Value = "File Does not Exist!";
                }
            }
            else
            {
                hidErrMsg.Value = "File Does not Exist!";
            }
        }
        #endregion

        /// <summary>
        /// Returns true when sFullFileName resolves to a path under sBaseFolder, comparing
        /// case-insensitively. An empty base means the current directory, and any exception from
        /// path resolution gives false.
        /// </summary>
        internal static bool IsInsideFolder(string sBaseFolder, string sFullFileName)
        {
            try
            {
                string sBase = Path.GetFullPath(string.IsNullOrEmpty(sBaseFolder) ? "." : sBaseFolder);
                if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !sBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                    sBase += Path.DirectorySeparatorChar;
                string sFull = Path.GetFullPath(sFullFileName);
                return sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Per-request counter, starting at 0 on each page instance and advanced once per rendered
        /// attachment.
        /// </summary>
        private int itabindex = 0;
    }
}
