/*
 * Serves an attachment page that lets a user upload files against a proposal and either a record
 * (reference id or record type) or a document, and download or remove stored files. Every id comes
 * from the query string, or from the referring page's query string when missing or non-numeric,
 * through getValueOfQueryString. On first load, loadEvent counts existing attachments, sizes or
 * hides the AjaxFileUpload control and copies ids into hidden fields. Each uploaded file then
 * passes through AjaxFileUploadEvent, is saved under the upload root with a GUID prefix, and is
 * recorded through the business layer. Download and remove postbacks read relative paths from
 * hidden fields and check them with IsUnderUploadFolder before touching disk.
 */
using System;
using System.Web;
using System.Xml;
using AjaxControlToolkit;
using AutoDCR.SWC.BLL;
using AutoDCR.SWC.EL;
using System.IO;
using System.Text.RegularExpressions;
using AutoDCR.SWC.Global;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TELRELOR.Admin.CommonPages
{
    public partial class Attachment : Page
    {
        /// <summary>
        /// Missing or non-numeric values give -1. Because getValueOfQueryString accepts only
        /// strings that pass int.TryParse, a proposal id above Int32.MaxValue also comes back as
        /// -1, even though the property is long.
        /// </summary>
        public long iProposalID
        {
            get
            {
                string sProposalId = getValueOfQueryString("iProposalID");
                if (sProposalId == "")
                    return -1;
                else
                {
                    return Convert.ToInt64(sProposalId);
                }

            }
        }

        /// <summary>
        /// AjaxFileUploadEvent uses this to choose the document branch; it is -1 when absent.
        /// </summary>
        public int iDocID
        {
            get
            {
                string sDocID = getValueOfQueryString("iDocID");
                if (sDocID == "")
                    return -1;
                else
                {
                    return Convert.ToInt32(sDocID);
                }

            }

        }

        /// <summary>
        /// Stored as the Type of a document attachment in SaveDocuments; -1 when absent.
        /// </summary>
        public int iType
        {
            get
            {
                string sType = getValueOfQueryString("iType");
                if (sType == "")
                    return -1;
                else
                {
                    return Convert.ToInt32(sType);
                }

            }


        }
        /// <summary>
        /// A value above zero selects the record-attachment branch in both loadEvent and
        /// AjaxFileUploadEvent.
        /// </summary>
        public int iReferenceId
        {
            get
            {
                string sReferenceId = getValueOfQueryString("iReferenceId");

                if (sReferenceId == "")
                    return -1;
                else
                {
                    return Convert.ToInt32(sReferenceId);
                }
            }
        }

        /// <summary>
        /// SaveRecordAttachment copies this value into the FlowId of each record attachment.
        /// </summary>
        public int iMessageId
        {
            get
            {
                string sMsgId = getValueOfQueryString("iMessageId");
                if (sMsgId == "")
                    return -1;
                else
                {
                    return Convert.ToInt32(sMsgId);
                }

            }
        }

        /// <summary>
        /// Used only as an argument to the attachment count in loadEvent.
        /// </summary>
        public int iFlowId
        {
            get
            {
                string sFlowId = getValueOfQueryString("iFlowId");

                if (sFlowId == "")
                    return -1;
                else
                {
                    return Convert.ToInt32(sFlowId);
                }

            }
        }

        /// <summary>
        /// A value that passes the int check but lies outside the Int16 range makes Convert.ToInt16
        /// throw OverflowException. A RecordType above zero also selects record mode.
        /// </summary>
        public short RecordType
        {
            get
            {
                string sRecordType = getValueOfQueryString("RecordType");

                if (sRecordType == "")
                    return -1;
                else
                {
                    return Convert.ToInt16(sRecordType);
                }



            }


        }

        public short RecordSubType
        {

            get
            {
                string sRecordSubType = getValueOfQueryString("RecordSubType");
                if (sRecordSubType == "")
                    return -1;
                else
                {
                    return Convert.ToInt16(sRecordSubType);
                }
            }
        }

        /// <summary>
        /// Values of zero or below, including the -1 for a missing parameter, make loadEvent skip
        /// its upload-limit logic entirely.
        /// </summary>
        public short MaximumNumberOfFiles
        {
            get
            {
                string sMaximumNumberOfFiles=getValueOfQueryString("MaximumNumberOfFiles");
                if (sMaximumNumberOfFiles =="")
                {
                    return -1;
                }
                else
                {
                    return Convert.ToInt16(sMaximumNumberOfFiles);
                }
            }
        }

        /// <summary>
        /// Defaults to 0 when absent; only the value 1 hides the uploader in loadEvent.
        /// </summary>
        public int iDisableAttachment
        {
            get
            {
                string sDisableAttachment=getValueOfQueryString("iDisableAttachment");
                if (sDisableAttachment =="")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(sDisableAttachment);
                }
            }
        }

        /// <summary>
        /// Defaults to 0; Page_Load copies it into the hidisGetFile hidden field.
        /// </summary>
        public Int16 isGetFile
        {
            get
            {
                string sisGetFile = getValueOfQueryString("isGetFile");
                if (sisGetFile == "")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt16(sisGetFile);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Upload requests from AjaxFileUpload report IsInFileUploadPostBack, so setup runs
            // only on the initial GET and not once per uploaded file.
            if (!IsPostBack && !AjaxFileUpload11.IsInFileUploadPostBack)
            {
                hidisGetFile.Value = isGetFile.ToString();
                loadEvent();
            }
        }

        private void loadEvent()
        {
            // Stays 0 if the count call throws, so the failure is logged and the page behaves as
            // if nothing were attached yet.
            int iTotalPrevAttachments = 0;
            try
            {
                // Counts attachments already stored for this proposal, reference, record
                // type/subtype and flow, scoped to the session user id; the empty string and -1
                // are fixed arguments.
                iTotalPrevAttachments = AutoDCR.SWC.BLL.Record_Attachments.GetTotalAttachmentCount(iProposalID,
                    Convert.ToInt64(iReferenceId), RecordType, RecordSubType, Convert.ToInt64(iFlowId), string.Empty,-1,
                    AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.UserId).ToString());
            }
            catch (Exception ex)
            {
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin.CommonPages", "Attachment", "loadEvent", ex.Message);
            }

            lblMessage.Text = "Kindly Attach the document.";

            // Limit handling, traced: with a limit of 5 and 2 existing files, the control allows 3
            // more. With 5 or more existing files, the uploader is hidden and the message states
            // the limit.
            if (MaximumNumberOfFiles > 0)
            {
                int iMaximumNumberOfFiles = 0;
                // Starts at the existing count and is replaced by the remaining slots only while
                // that count is below the limit.
                iMaximumNumberOfFiles = iTotalPrevAttachments;
                if (iTotalPrevAttachments < MaximumNumberOfFiles)
                {
                    iMaximumNumberOfFiles = MaximumNumberOfFiles - iTotalPrevAttachments;
                }

                if (iTotalPrevAttachments >= MaximumNumberOfFiles)
                {
                    AjaxFileUpload11.Visible = false;
                    lblMessage.Text = "You can Attach maximum " + MaximumNumberOfFiles + " file(s).";
                }

                AjaxFileUpload11.MaximumNumberOfFiles = iMaximumNumberOfFiles;

            }

            // Applied after the limit logic, so it hides the uploader even when slots remain.
            if (iDisableAttachment == 1)
            {
                AjaxFileUpload11.Visible = false;
            }
            
            // Names the client-side function that runs after every queued file has finished
            // uploading.
            AjaxFileUpload11.OnClientUploadCompleteAll = "RefreshPage";
            // Uses the same condition as the record branch in AjaxFileUploadEvent, where
            // CheckUploadedFile enforces these types; the document branch has no type check.
            if (iReferenceId > 0 || RecordType > 0)
            {
                lblMessage.Text += "  Only PDF, GIF and JPEG are allowed for upload.";
            }

            // Exposes the resolved ids, or -1 when absent, as hidden field values on the page.
            hidProposalID.Value = iProposalID.ToString();
            hidRefID.Value = iReferenceId.ToString();
            hidRecTypeID.Value = RecordType.ToString();
            hidRecSubTypeID.Value = RecordSubType.ToString();


        }

        /// <summary>
        /// Handles each file that AjaxFileUpload sends. In record mode (reference id or record type
        /// above zero) it validates the file and saves a record attachment. Otherwise a document id
        /// above zero saves a document attachment, and with neither the file is not stored.
        /// Exceptions from saving are logged and not rethrown.
        /// </summary>
        protected void AjaxFileUploadEvent(object sender, AjaxFileUploadEventArgs e)
        {
            try
            {
                // GetFileName drops any directory part the browser sent, so only the bare name
                // goes into the stored name.
                string sFileName = System.IO.Path.GetFileName(e.FileName);
                // Relative folder under the upload root; it also becomes the prefix of the
                // attachment path stored in the database.
                string sPath = "TempFiles";
                if (iReferenceId > 0 || RecordType > 0)
                {
                    if (CheckUploadedFile(e))
                    {
                        UploadFileOnRecordFile(sFileName, e.FileName, e.ContentType, sPath, e.FileSize);
                    }
                }
                else if (iDocID > 0)
                {
                    UploadFile(sFileName, e.FileName, e.ContentType, sPath, e.FileSize);
                }

            }
            catch (Exception ex)
            {

                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin.CommonPages", "Attachment", "AjaxFileUploadEvent", ex.Message);
            }
        }

        /// <summary>
        /// Accepts a file only when its FileSize is at most 5000000 and its name ends in .pdf,
        /// .gif, .jpg or .jpeg in any letter case. On rejection it shows an alert and returns
        /// false.
        /// </summary>
        private bool CheckUploadedFile(AjaxFileUploadEventArgs e)
        {
            try
            {
                if (e.FileSize <= 5000000)
                {
                    var FileName = e.FileName;
                    string[] splitParts = FileName.Split('.');

                    int iLength;
                    var sFullName = e.FileName;
                    iLength = sFullName.Length;
                    string sLastChars = sFullName.Substring(iLength - 3, 3);
                    var tempName = sFullName.Substring(sFullName.LastIndexOf("\n") + 1);
                    iLength = tempName.Length;
                    string sNameWithoutExt = tempName.Substring(0, iLength - 4);
                    // Traced: "scan.PDF" and "a.b.jpeg" match, while "scan.pdf.exe" does not,
                    // because the extension must end the name.
                    var regexPattern = new Regex(@"(.*?)\.(pdf|gif|jpeg|jpg|JPEG|GIF|PDF|JPG)$", RegexOptions.IgnoreCase);

                    int iDotIndex = sNameWithoutExt.IndexOf(".");

                    if (!regexPattern.IsMatch(sFullName))
                    {
                        Config.disp_alert("Only PDF, GIF and JPEG are allowed for upload.", this.Page);
                        return false;
                    }

                    return true;
                }
                Config.disp_alert("File Upload is Less Then 5MB ", this.Page);
                return false;
            }
            catch
            {
                // Any exception during the checks, such as Substring on a name shorter than four
                // characters, rejects the file with this alert.
                Config.disp_alert("File Upload is Less Then 5MB ", this.Page);
                return false;
            }


        }

        /// <summary>
        /// Writes the upload to the root's TempFiles folder as guid$_$name, then inserts the record
        /// row. The GUID prefix keeps same-named uploads apart, and lnkDownload_Click splits on the
        /// $_$ separator to recover the original name. The sExt parameter receives the upload's
        /// ContentType from AjaxFileUploadEvent.
        /// </summary>
        private void UploadFileOnRecordFile(string sFileName, string sFilePath, string sExt, string sProposalPath, double dSize)
        {
            string sPhysicalPath = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();
            string sFileGUID = "";
            string sPhysicalProposalPath = sPhysicalPath + sProposalPath;
            // Creates the TempFiles folder on first use so that SaveAs has a target.
            if (!System.IO.Directory.Exists(sPhysicalProposalPath)) System.IO.Directory.CreateDirectory(sPhysicalProposalPath);

            if (sFileName != null)
            {
                // Removes only a file stored under the bare name; the GUID-prefixed files written
                // by this method are not matched.
                if (System.IO.File.Exists(sPhysicalProposalPath + "\\" + sFileName))
                {
                    System.IO.File.Delete(sPhysicalProposalPath + "\\" + sFileName);
                }
            }
            sFileGUID = Guid.NewGuid() + "$_$" + sFileName;
            sPhysicalProposalPath = sPhysicalProposalPath + "\\" + sFileGUID;

            try
            {
                this.AjaxFileUpload11.SaveAs(sPhysicalProposalPath);
                // The stored path is relative (TempFiles\guid$_$name), so download and remove
                // resolve it against UploadedFilePhysicalPath.
                SaveRecordAttachment(sFileName, sProposalPath + "\\" + sFileGUID, dSize.ToString(), sExt);
            }
            catch (Exception)
            {
                // If either the save or the database insert fails, the written file is deleted
                // before rethrowing so that disk and table stay in step; AjaxFileUploadEvent then
                // logs the exception.
                if (System.IO.File.Exists(sPhysicalProposalPath))
                {
                    System.IO.File.Delete(sPhysicalProposalPath);
                }
                throw;
            }
        }

        /// <summary>
        /// Builds a record attachment entity from the query-string ids and the session user, then
        /// creates it through the business layer.
        /// </summary>
        private void SaveRecordAttachment(string sAttachedFileName, string sAttachmentPath, string sAttachmentSize, string sExtension)
        {

            AutoDCR.SWC.EL.Record_Attachments objCommonPageAttachment = new AutoDCR.SWC.EL.Record_Attachments();
            objCommonPageAttachment.AttachedFileName = sAttachedFileName;
            // Formatting and reparsing with the invariant culture drops the sub-second part, so
            // 10:15:30.742 is stored as 10:15:30.
            objCommonPageAttachment.AttachedOn = Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
            objCommonPageAttachment.Attachment = sAttachmentPath;
            objCommonPageAttachment.AttachmentSize = sAttachmentSize;
            objCommonPageAttachment.ReferenceId = iReferenceId;
            objCommonPageAttachment.FlowId = iMessageId;
            objCommonPageAttachment.AttachedBy = AutoDCR.SWC.Global.Config.GetSession(AutoDCR.SWC.Global.Config.enConfigKeys.UserId);
            objCommonPageAttachment.Extension = sExtension;
            objCommonPageAttachment.ProposalId = iProposalID;
            objCommonPageAttachment.RecordSubType = RecordSubType;
            objCommonPageAttachment.VirtualPath = "";
            objCommonPageAttachment.RecordType = RecordType;
            AutoDCR.SWC.BLL.Record_Attachments.Create(objCommonPageAttachment);
            // Keeps the last uploaded file name in session under hdnAttach; each upload overwrites
            // it.
            Session["hdnAttach"] = sAttachedFileName;
        }

        /// <summary>
        /// Follows the same save-then-record sequence as UploadFileOnRecordFile, but records the
        /// file as a document attachment through SaveDocuments.
        /// </summary>
        private void UploadFile(string sFileName, string sFilePath, string sExt, string sProposalPath, double dSize)
        {
            string sPhysicalPath = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();
            string sFileGUID = "";
            string sPhysicalProposalPath = sPhysicalPath + sProposalPath;
            if (!System.IO.Directory.Exists(sPhysicalProposalPath)) System.IO.Directory.CreateDirectory(sPhysicalProposalPath);

            if (sFileName != null)
            {
                if (System.IO.File.Exists(sPhysicalProposalPath + "\\" + sFileName))
                {
                    System.IO.File.Delete(sPhysicalProposalPath + "\\" + sFileName);
                }
            }
            sFileGUID = Guid.NewGuid() + "$_$" + sFileName;
            sPhysicalProposalPath = sPhysicalProposalPath + "\\" + sFileGUID;
            try
            {
                AjaxFileUpload11.SaveAs(sPhysicalProposalPath);
                SaveDocuments(sFileName, sProposalPath + "\\" + sFileGUID, dSize.ToString(), sExt);
            }
            catch (Exception)
            {
                // Removes the written file on failure, mirroring the record branch, so no file
                // remains without its row.
                if (System.IO.File.Exists(sPhysicalProposalPath))
                {
                    System.IO.File.Delete(sPhysicalProposalPath);
                }
                throw;
            }
        }

        /// <summary>
        /// Saves a document attachment keyed by iDocID and iProposalID. Unlike the record branch,
        /// AttachedOn keeps full DateTime.Now precision.
        /// </summary>
        private void SaveDocuments(string sAttachedFileName, string sAttachmentPath, string sAttachmentSize, string sExtension)
        {
            AutoDCR.SWC.EL.NT_DocumentAttachment AttachmentEntities = new AutoDCR.SWC.EL.NT_DocumentAttachment();
            AutoDCR.SWC.BLL.NT_DocumentAttachment BAL = new AutoDCR.SWC.BLL.NT_DocumentAttachment();
            AttachmentEntities.AttachedFileName = sAttachedFileName;
            AttachmentEntities.AttachedOn = DateTime.Now;
            AttachmentEntities.AttachmentPath = sAttachmentPath;
            AttachmentEntities.AttachmentSize = sAttachmentSize;
            AttachmentEntities.DocumentId = iDocID;
            AttachmentEntities.Extension = sExtension;
            AttachmentEntities.ProposaID = iProposalID;
            AttachmentEntities.Remark = "";
            AttachmentEntities.VirtualPath = "";
            AttachmentEntities.Type = iType;
            BAL.Save(AttachmentEntities);
        }

        /// <summary>
        /// Resolves a numeric query value. The current request's value is used when it is non-empty
        /// and passes int.TryParse; otherwise the same key is read from the referring page's query
        /// string under the same rule; otherwise "" is returned. Traced: ?iDocID=abc with a
        /// referrer holding iDocID=12 yields "12", and with no referrer yields "".
        /// </summary>
        private string getValueOfQueryString(string sValue)
        {
            //return a string value
            if (Request.QueryString[sValue] == null || string.IsNullOrEmpty(Request.QueryString[sValue]))
            {
                if (Request.UrlReferrer == null)
                    return "";
                if (HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue] == null || string.IsNullOrEmpty(HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue]))
                    return "";
                else
                {
                    int iCheck;
                    if (int.TryParse(HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue], out iCheck))
                        return HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue];
                    else
                        return "";
                }


            }
            else
            {
                int iCheck;
                // Numbers outside the Int32 range fail this check and are handled like any other
                // bad value, by falling back to the referrer.
                if (int.TryParse(Request.QueryString[sValue], out iCheck))
                    return Request.QueryString[sValue];
                else
                {
                    if (Request.UrlReferrer == null)
                        return "";
                    if (HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue] == null || string.IsNullOrEmpty(HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue]))
                        return "";
                    else
                    {
                        int iCheck1;
                        if (int.TryParse(HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue], out iCheck1))
                            return HttpUtility.ParseQueryString(Request.UrlReferrer.Query)[sValue];
                        else
                            return "";
                    }
                }
            }
        }

        /// <summary>
        /// Streams a stored file as a download. hidPath holds a path relative to the upload root,
        /// with ## standing for each backslash. The resolved path must lie inside the root and
        /// exist before anything is sent.
        /// </summary>
        protected void lnkDownload_Click(object sender, EventArgs e)
        {
            string spath = "";
            string sfinalPath = "";
            string hrefPath = "";
            // Example: TempFiles##guid$_$a.pdf becomes TempFiles\guid$_$a.pdf.
            spath = hidPath.Value.Replace("##", "\\");
            string sUploadRoot = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();
            sfinalPath = sUploadRoot + spath;
            hrefPath = AutoDCR.SWC.Global.Config.UploadedFilePath(true) + spath.Replace("\\", "/");

            if (IsUnderUploadFolder(sUploadRoot, sfinalPath) && System.IO.File.Exists(sfinalPath))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(sfinalPath);
                if (file.Exists)
                {
                    Response.Clear();

                    // The stored name must contain $_$, as names built by the upload methods do;
                    // the part after it is the original file name sent to the browser.
                    string[] sfileName = System.IO.Path.GetFileName(sfinalPath).Split(new string[] { "$_$" }, StringSplitOptions.None);
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + sfileName[1]);
                    Response.AddHeader("Content-Length", file.Length.ToString());
                    Response.ContentType = "application/octet-stream";
                    Response.WriteFile(file.FullName); // Send the file to the browser
                    // Response.End stops further page processing, so no page markup follows the
                    // file bytes.
                    Response.End();
                }
            }
        }

        /// <summary>
        /// Handles a remove postback in two independent steps. First it deletes the physical file
        /// named in hisRemove, then it deletes the record attachment row whose id is in
        /// hidRemoveIndex. Both hidden fields are cleared at the end so a later postback does not
        /// repeat the removal.
        /// </summary>
        private void GetRemove()
        {
            string spath = "";
            string sfinalPath = "";
            if (hisRemove.Value != "")
            {
                // Uses the same ## convention and root-containment check as lnkDownload_Click.
                spath = hisRemove.Value.Replace("##", "\\");
                string sUploadRoot = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();
                sfinalPath = sUploadRoot + spath;
                if (IsUnderUploadFolder(sUploadRoot, sfinalPath) && System.IO.File.Exists(sfinalPath))
                {
                    System.IO.File.Delete(sfinalPath);
                }
            }

            if (hidRemoveIndex.Value != "")
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the parser from loading external resources such as DTDs.
                xmlDoc.XmlResolver = null;
                // The grid XML arrives HTML-encoded. Malformed XML makes LoadXml throw, and
                // nothing in this method catches it.
                xmlDoc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
                // The row is deleted only when the grid XML has at least one B element and the
                // index is a positive id.
                XmlNodeList newAttachements = xmlDoc.GetElementsByTagName("B");
                if (newAttachements.Count > 0)
                {
                    int RecAttID = 0;
                    RecAttID = Convert.ToInt32(hidRemoveIndex.Value);
                    if (RecAttID > 0)
                    {
                        AutoDCR.SWC.BLL.Record_Attachments objAttach = new AutoDCR.SWC.BLL.Record_Attachments();
                        objAttach.DeleteByRecordAttachID(RecAttID);
                    }
                }
            }
            hisRemove.Value = "";
            hidRemoveIndex.Value = "";
        }

        protected void lnkRemove_Click(object sender, EventArgs e)
        {
            GetRemove();
        }

        /// <summary>
        /// Returns true only when the fully resolved sPath starts with the resolved base, compared
        /// ignoring case. GetFullPath collapses .. segments first, so TempFiles\..\..\x resolves
        /// outside the root and fails. An empty base means the current directory, and any exception
        /// from path resolution, such as invalid characters, gives false.
        /// </summary>
        private static bool IsUnderUploadFolder(string sBase, string sPath)
        {
            try
            {
                string sRoot = string.IsNullOrEmpty(sBase) ? Path.GetFullPath(".") + Path.DirectorySeparatorChar : Path.GetFullPath(sBase);
                return Path.GetFullPath(sPath).StartsWith(sRoot, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
