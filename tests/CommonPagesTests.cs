/*
 * Integration tests for the document, attachment and proposal-flow pages; each signs in through
 * Site, drives pages over HTTP, and checks rendered HTML, hidden fields and database rows read
 * with Site.Scalar. Upload builds a multipart post by hand from the last page's hidden fields,
 * GetFrom sends a request with a Referer header, and UploadRoot and DeleteFiles locate and remove
 * stored files on disk. NewId gives random ids so rows one run writes don't collide with seeded
 * rows or other runs. Several tests insert rows directly, some with markup in names and remarks,
 * to check that pages encode it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // Documents, attachments and proposal flow (CommonPages, Master/ScrutinyReports).
    public class CommonPagesTests
    {
        // The site's upload folder (Web.config UploadFolder = Uploads, under src/).
        static string UploadRoot()
        {
            // Climbs from the folder of the test binaries until a parent holds src/Web.config; if
            // none does, Parent becomes null at the root and the loop throws.
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "src", "Web.config")))
                d = d.Parent;
            return Path.Combine(d.FullName, "src", "Uploads");
        }

        static int NewId()
        {
            // Seeding from a Guid's hash keeps calls made in the same tick from repeating;
            // Next(800000000) gives 0 to 799999999, so the result lies between 100000 and
            // 800099999, well above the small seeded ids the tests use.
            return 100000 + new Random(Guid.NewGuid().GetHashCode()).Next(800000000);
        }

        // Posts the last page's form as multipart/form-data with its hidden fields, the given fields and files (field, name, text).
        static string Upload(Site site, string[] fields, params string[] files)
        {
            // The N format drops the dashes, giving a boundary unlikely to occur inside any field
            // value.
            string boundary = "----t" + Guid.NewGuid().ToString("N");
            // Starts from the page's own hidden fields; the given name, value pairs then overwrite
            // or add entries by name.
            var all = Site.HiddenFields(site.Html);
            // fields is read in pairs, so an odd length throws on the last value.
            for (int i = 0; i < fields.Length; i += 2)
                all[fields[i]] = fields[i + 1];
            StringBuilder sb = new StringBuilder();
            foreach (var f in all)
                sb.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            // files is read in triples of field name, file name and content; the content goes in
            // as UTF-8 text, so only text bodies can be uploaded this way.
            for (int i = 0; i < files.Length; i += 3)
                sb.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + files[i] + "\"; filename=\"" + files[i + 1] +
                    "\"\r\nContent-Type: application/octet-stream\r\n\r\n" + files[i + 2] + "\r\n");
            // The boundary followed by two dashes closes the multipart body.
            sb.Append("--" + boundary + "--\r\n");
            // The action attribute is HTML-decoded, since an encoded ampersand would otherwise
            // reach the URL, and is then resolved against the current page URL so a relative
            // action works.
            string action = WebUtility.HtmlDecode(Regex.Match(site.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(site.Url), action));
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            // Sharing the site's cookie container keeps the signed-in session for this request.
            req.CookieContainer = site.Cookies;
            byte[] body = Encoding.UTF8.GetBytes(sb.ToString());
            using (Stream s = req.GetRequestStream())
                s.Write(body, 0, body.Length);
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            using (StreamReader r = new StreamReader(res.GetResponseStream()))
                return site.Html = r.ReadToEnd();
        }

        // Opens a page as a link on the referring page does.
        static string GetFrom(Site site, string path, string referrer)
        {
            // Unlike Site.Get this sets a Referer, which Attachment.aspx reads to fill a query
            // value that is not a number.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Site.BaseUrl + path);
            req.CookieContainer = site.Cookies;
            req.Referer = Site.BaseUrl + referrer;
            using (WebResponse res = req.GetResponse())
            using (StreamReader r = new StreamReader(res.GetResponseStream()))
                return site.Html = r.ReadToEnd();
        }

        // Deletes the files of the attachment rows that the condition picks.
        static void DeleteFiles(string sWhere, params object[] values)
        {
            // The condition is placed into the SQL and values bind as @p0 onward; string_agg joins
            // the matching paths with |, and with no rows it yields NULL, which Convert.ToString
            // turns into an empty string so the loop does nothing.
            string sPaths = Convert.ToString(Site.Scalar("SELECT string_agg(Attachment, '|') FROM Record_Attachments WHERE " + sWhere, values));
            foreach (string p in sPaths.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                File.Delete(Path.Combine(UploadRoot(), p.Replace('\\', '/')));
        }

        [Fact]
        public void Attachment_UploadStoresTheFile_DownloadsAndRemovesIt()
        {
            Site site = Site.SignIn();
            int iRef = NewId();
            site.Get("CommonPages/Attachment.aspx?iProposalID=1&iReferenceId=" + iRef + "&RecordType=1");
            Assert.Contains("Kindly Attach the document.  Only PDF, GIF and JPEG are allowed for upload.", site.Html);
            // Posting AjaxFileUpload11$upload = Upload acts as the button click; the content
            // carries iRef so the stored file can be matched below.
            Upload(site, new[] { "AjaxFileUpload11$upload", "Upload" }, "AjaxFileUpload11$file", "plan.pdf", "%PDF plan " + iRef);

            string sPath = Convert.ToString(Site.Scalar("SELECT Attachment FROM Record_Attachments WHERE ReferenceId = @p0 AND RecordType = 1 AND ProposalId = 1 AND AttachedBy = '1'", iRef));
            // The stored path is TempFiles, a backslash, a 36-character GUID, the $_$ separator
            // and the original name, as in TempFiles\<guid>$_$plan.pdf.
            Assert.Matches(@"^TempFiles\\[0-9a-f-]{36}\$_\$plan\.pdf$", sPath);
            string sFile = Path.Combine(UploadRoot(), sPath.Replace('\\', '/'));
            Assert.Equal("%PDF plan " + iRef, File.ReadAllText(sFile));
            int iAttachID = Convert.ToInt32(Site.Scalar("SELECT AttachID FROM Record_Attachments WHERE ReferenceId = @p0", iRef));
            // The database computes the age of AttachedOn itself and returns a boolean: true when
            // it lies within 600 seconds of now, in either direction.
            Assert.Equal(true, Site.Scalar("SELECT abs(extract(epoch FROM now() - AttachedOn)) < 600 FROM Record_Attachments WHERE AttachID = @p0", iAttachID));
            // A value that is no number in the query comes from the referring page's same value.
            GetFrom(site, "CommonPages/Attachment.aspx?iProposalID=one&iReferenceId=" + iRef + "&RecordType=1", "CommonPages/Attachment.aspx?iProposalID=1&iReferenceId=" + iRef);
            Assert.Equal("1", site.Value("hidProposalID"));

            site.Get("CommonPages/Attachment.aspx?iProposalID=1&iReferenceId=" + iRef + "&RecordType=1");
            // The page expects ## in place of each backslash, as in TempFiles##<guid>$_$plan.pdf;
            // the download response body is the file itself.
            site.PostBack("lnkDownload", "", "hidPath", sPath.Replace("\\", "##"));
            Assert.Equal("%PDF plan " + iRef, site.Html);

            site.Get("CommonPages/Attachment.aspx?iProposalID=1&iReferenceId=" + iRef + "&RecordType=1");
            // Removal sends the path, the AttachID and grid XML naming that same row, the XML
            // HTML-encoded.
            site.PostBack("lnkRemove", "", "hisRemove", sPath.Replace("\\", "##"), "hidRemoveIndex", iAttachID.ToString(),
                "hdnGridXML", WebUtility.HtmlEncode("<Grid><Body><B><I AttachID='" + iAttachID + "'/></B></Body></Grid>"));
            Assert.False(File.Exists(sFile));
            // count(*) comes back as a 64-bit value, hence 0L; together with the previous check,
            // both the file and its row are gone.
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Record_Attachments WHERE ReferenceId = @p0", iRef));
        }

        [Fact]
        public void Attachment_LimitAndFileTypeRefuseUploads()
        {
            Site site = Site.SignIn();
            int iRef = NewId();
            // MaximumNumberOfFiles=1 caps this reference at one stored file.
            string sUrl = "CommonPages/Attachment.aspx?iProposalID=1&iReferenceId=" + iRef + "&RecordType=1&MaximumNumberOfFiles=1";
            site.Get(sUrl);
            // A .txt file is refused by its type, and no row is written.
            Upload(site, new[] { "AjaxFileUpload11$upload", "Upload" }, "AjaxFileUpload11$file", "notes.txt", "text");
            Assert.Contains("Only PDF, GIF and JPEG are allowed for upload.", site.Html);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Record_Attachments WHERE ReferenceId = @p0", iRef));

            site.Get(sUrl);
            // Two files in one post: only a.pdf is stored, since the second would pass the limit
            // of one.
            Upload(site, new[] { "AjaxFileUpload11$upload", "Upload" }, "AjaxFileUpload11$file", "a.pdf", "%PDF a", "AjaxFileUpload11$file", "b.pdf", "%PDF b");
            Assert.Equal("a.pdf", Site.Scalar("SELECT string_agg(AttachedFileName, ',') FROM Record_Attachments WHERE ReferenceId = @p0", iRef));
            site.Get(sUrl);
            Assert.Contains("You can Attach maximum 1 file(s).", site.Html);
            // Once the limit is reached the page shows the notice and no longer renders the file
            // input.
            Assert.DoesNotContain("AjaxFileUpload11$file", site.Html);
            // Removes the uploaded file from disk; its row is left in the table.
            DeleteFiles("ReferenceId = @p0", iRef);
        }

        [Fact]
        public void ViewDocuments_ChecklistWithAttachments_SavesRemark()
        {
            Site site = Site.SignIn();
            int iProposal = NewId();
            // Links only documents 1 and 2 to a new proposal, so the checklist shows those two and
            // not Fire NOC.
            Site.Scalar("INSERT INTO NT_ProposalDocument (ProposalID, DocumentID) VALUES (@p0, 1), (@p0, 2)", (long)iProposal);
            // A file attached to the ownership document through the page's upload frame.
            site.Get("CommonPages/Attachment.aspx?iProposalID=" + iProposal + "&iDocID=1");
            Upload(site, new[] { "AjaxFileUpload11$upload", "Upload" }, "AjaxFileUpload11$file", "deed.pdf", "%PDF deed");

            site.Get("CommonPages/ViewDocuments.aspx?iProposalID=" + iProposal);
            Assert.Contains("title='Mandatory'", site.Html);
            Assert.Contains("Ownership Document", site.Html);
            Assert.Contains("title='Conditional Mandatory'", site.Html);
            Assert.DoesNotContain("Fire NOC", site.Html);
            // Each checklist row embeds the upload frame for its own document id.
            Assert.Contains("src='Attachment.aspx?iProposalID=" + iProposal + "&iDocID=1'", site.Html);
            // File names are shown in attchFile spans; the captured text is what is posted back
            // below to download the file.
            Match m = Regex.Match(site.Html, "<span id='attchFile\\d+'>([^<]*deed\\.pdf)</span>");
            Assert.True(m.Success);
            // hidDocRemarkIDs lists the checklist's document ids, which number the hidRemark1 and
            // hidRemark2 fields posted below.
            Assert.Equal("1, 2", site.Value("hidDocRemarkIDs"));

            site.PostBack("lnkAttach", "", "hidAttachment", m.Groups[1].Value);
            Assert.Equal("%PDF deed", site.Html);

            site.Get("CommonPages/ViewDocuments.aspx?iProposalID=" + iProposal);
            site.PostBack("lnkSave", "", "hidRemark1", "Deed is attested");
            Assert.Contains("value='Deed is attested'", site.Html);
            // The second save replaces the first remark rather than adding one: a duplicate row
            // would show up in string_agg as a comma-joined pair.
            site.PostBack("lnkSave", "", "hidRemark1", "Deed checked", "hidRemark2", "Photo is clear");
            Assert.Equal("Deed checked", Site.Scalar("SELECT string_agg(Remarks, ',') FROM B_DocumentRemarks WHERE ProposalID = @p0 AND DocumentID = 1 AND RemarkBy = 1", (long)iProposal));
            Assert.Equal("Photo is clear", Site.Scalar("SELECT string_agg(Remarks, ',') FROM B_DocumentRemarks WHERE ProposalID = @p0 AND DocumentID = 2 AND RemarkBy = 1", (long)iProposal));
            // Remarks and file names are shown as the text they are.
            Site.Scalar("INSERT INTO Record_Attachments (ProposalId, RecordType, DocumentID, AttachedFileName, Attachment) VALUES (@p0, 10, 2, '<b>photo</b>.pdf', 'TempFiles\\none$_$photo.pdf')", (long)iProposal);
            site.PostBack("lnkSave", "", "hidRemark1", "Deed <b>checked</b>");
            // The remark sits in a single-quoted value attribute with < encoded, while the file
            // name in the page text has both < and > encoded.
            Assert.Contains("value='Deed &lt;b>checked&lt;/b>'", site.Html);
            Assert.Contains("&lt;b&gt;photo&lt;/b&gt;.pdf", site.Html);
            Assert.DoesNotContain("<b>checked</b>", site.Html);
            Assert.DoesNotContain("<b>photo</b>", site.Html);
            // The inserted row's path names no file; File.Delete does nothing for a file that does
            // not exist.
            DeleteFiles("ProposalId = @p0", (long)iProposal);
        }

        [Fact]
        public void ViewDrawings_ListsTheDocumentsFiles_AndDownloadsOnlyInsideTheUploadFolder()
        {
            Site site = Site.SignIn();
            site.Get("CommonPages/ViewDrawings.aspx?iDocid=1");
            Assert.Contains("Drawing.pdf", site.Html);
            Assert.Contains("Ground floor plan", site.Html);
            string sPath = Regex.Match(site.Html, "<span id='attchFile\\d+'>([^<]*)</span>").Groups[1].Value;
            site.PostBack("lnkAttach", "", "hidAttachment", sPath);
            Assert.StartsWith("%PDF-1.4\n% Ground floor plan", site.Html);

            site.Get("CommonPages/ViewDrawings.aspx?iDocid=1");
            // With ## read as a backslash this becomes ..\Web.config, a path outside the upload
            // folder; the page answers with an error in hidErrMsg instead of the file.
            site.PostBack("lnkAttach", "", "hidAttachment", "..##Web.config");
            Assert.Equal("File Does not Exist!", site.Value("hidErrMsg"));

            // A new document under a random MsgId; RETURNING gives its DocId for the attachment
            // row that follows.
            int iDoc = Convert.ToInt32(Site.Scalar("INSERT INTO Message$Document (MsgId, DocName) VALUES (@p0, 'Plan') RETURNING DocId", NewId()));
            Site.Scalar("INSERT INTO Record_Attachments (ReferenceId, AttachedFileName, Attachment, Remarks) VALUES (@p0, '<b>plan</b>.pdf', 'TempFiles\\none$_$plan.pdf', '<b>Rear</b> view')", iDoc);
            site.Get("CommonPages/ViewDrawings.aspx?iDocid=" + iDoc);
            Assert.Contains("&lt;b&gt;plan&lt;/b&gt;.pdf", site.Html);
            Assert.Contains("&lt;b&gt;Rear&lt;/b&gt; view", site.Html);
            // No raw <b> anywhere on the page shows every inserted value was encoded.
            Assert.DoesNotContain("<b>", site.Html);
        }

        [Fact]
        public void FilterDocs_LoadsLookups_AndSavesDocumentRules()
        {
            Site site = Site.SignIn();
            site.Get("CommonPages/FilterDocs.aspx");
            // Each lookup is a |-joined list starting with an empty entry; names are in
            // alphabetical order and the key list follows the same order, so Building Plan Drawing
            // has key 5 and Fire NOC key 3.
            Assert.Equal("|Building Plan Drawing|Fire NOC|Ownership Document|Site Photograph|Tree Authority NOC", site.Value("hdnUseEnums"));
            Assert.Equal("|5|3|1|2|4", site.Value("hdnUseEnumKeys"));
            Assert.Equal("|New Construction|Revised Construction", site.Value("hidCaseTypeEnums"));
            Assert.Equal("|Bungalow|Apartment", site.Value("hdnSubTypeEnum"));
            Assert.Equal("|Residential Use|Commercial Use", site.Value("hidPlotUseEnums"));
            Assert.Equal("|2|3", site.Value("hidPlotUseEnumsKeys"));

            int iMin = NewId();
            // The grid row names documents 1 and 2 in DOCNM; saving writes one NT_DocumentProcess
            // row for each with the other attributes as columns, and the random PAMin lets the
            // query below find only this run's rows.
            site.PostBack("RadAjaxManager1", "saveDocInfo", "hdnGridXML", WebUtility.HtmlEncode(
                "<Grid><Body><B><I DOCNM='1;2' CSTP='1' DOCTP='1' USE='2' PAMin='" + iMin + "' PAMax='500' TYP='1' SUBTYP='2'/></B></Body></Grid>"));
            Assert.Contains("clkMessage('Documents details are Saved')", site.Html);
            // DocumentID || '' turns the id into text for string_agg, and the ORDER BY makes the
            // result 1,2.
            Assert.Equal("1,2", Site.Scalar("SELECT string_agg(DocumentID || '', ',' ORDER BY DocumentID) FROM NT_DocumentProcess " +
                "WHERE PlotAreaMin = @p0 AND PlotAreaMax = 500 AND CaseType = 1 AND DocumentType = 1 AND PlotUse = 2 AND Type = 1 AND SubType = 2", (long)iMin));
        }

        [Fact]
        public void ProposalFlowAndFlowPage_ShowTheSeededMessageStepByStep()
        {
            Site site = Site.SignIn();
            site.Get("CommonPages/ProposalFlow.aspx?MessageId=1");
            Assert.Contains("Building Planning", site.Html);
            Assert.Contains("1<sup>st</sup> Submission", site.Html);
            // The two people in the seeded flow are located by position to check that its steps
            // appear in order.
            int iFirst = site.Html.IndexOf("Asha  Kulkarni"), iSecond = site.Html.IndexOf("Ravi  Deshmukh");
            Assert.True(iFirst > 0 && iSecond > iFirst);
            Assert.Contains("5<sup>th</sup> Jan 2026 10:00 AM", site.Html);
            Assert.Contains("6<sup>th</sup> Jan 2026 12:30 PM", site.Html);
            Assert.Contains("Documents checked", site.Html);
            // The time taken runs from 10:00 AM one day to 12:30 PM the next, 26.5 hours, shown as
            // 1 day, 2 hours and 30 minutes.
            Assert.Contains("1 Days 2 Hrs 30 Min", site.Html);
            Assert.Contains("/Images/Flow_Images/Icon2.png", site.Html);

            // A thread of two messages: each shows its own submissions; subject and remarks as text.
            int iThread = NewId();
            // Two messages share a random ThreadId, so the page for the first one shows both as
            // submissions of one thread.
            long lFirst = Convert.ToInt64(Site.Scalar("INSERT INTO Message (ThreadId, Subject, MsgTypId) VALUES (@p0, 'Plan_<b>one</b>', 5) RETURNING MsgId", iThread));
            long lSecond = Convert.ToInt64(Site.Scalar("INSERT INTO Message (ThreadId, Subject, MsgTypId) VALUES (@p0, 'Fire_NOC', 5) RETURNING MsgId", iThread));
            // A single statement inserts one flow step and, from the row it returns, a target row
            // for that step; the parameters are the message id, FlowGroup and remarks.
            string sStep = "WITH f AS (INSERT INTO Message_Flow (MsgId, FlowGroup, FlowStatus, InwardDate, OutwardDate, Remarks) VALUES (@p0, @p1, 1, '2026-03-02 10:00', '2026-03-03 10:00', @p2) " +
                "RETURNING MsgId, FlowId) INSERT INTO Message_Flow_Target (MsgId, FlowId, TargetId) SELECT MsgId, FlowId, 1001 FROM f";
            Site.Scalar(sStep, lFirst, 1, "<b>Plan</b> checked");
            Site.Scalar(sStep, lSecond, 2, "Fire plan checked");
            site.Get("CommonPages/ProposalFlow.aspx?MessageId=" + lFirst);
            // The subject's underscore is shown as a space and its markup encoded.
            Assert.Contains(">Plan &lt;b&gt;one&lt;/b&gt;</span>", site.Html);
            // The remarks come out encoded twice, as &amp;lt;, and never as raw markup.
            Assert.Contains("&amp;lt;b&amp;gt;Plan&amp;lt;/b&amp;gt; checked", site.Html);
            Assert.DoesNotContain("<b>one</b>", site.Html);
            Assert.DoesNotContain("<b>Plan</b>", site.Html);
            // The second message's step, in FlowGroup 2, is listed as the 2nd submission.
            Assert.Contains("2<sup>nd</sup> Submission", site.Html);
            Assert.Contains("Fire plan checked", site.Html);

            site.Get("CommonPages/flowPage.aspx?MessageId=1");
            Assert.Contains("Submission1", site.Html);
            // flowPage shows the seeded step's inward and outward times in its own shorter format.
            Assert.Contains("I/w:05-Jan-2026 10:00 AM<br />O/w:06-Jan-2026 12:30 PM", site.Html);
            Assert.Contains("Send from System  Administrator (System Administrator) to Asha  Kulkarni (Junior Engineer)", site.Html);
            Assert.Contains("Ravi  Deshmukh", site.Html);
            Assert.Contains("Flow_Images/check.gif", site.Html);
            // Only the shape of the time taken is checked: a number followed by days.
            Assert.Matches("Time Taken: \\d+days ", site.Html);
        }

        [Fact]
        public void ApplyForNOC_ShowsTheProposalsNocChecklist_OrTheTemplate()
        {
            Site site = Site.SignIn();
            // For proposal 1 the saved checklist holds Fire NOC but not Tree Authority NOC, and
            // item 3 is answered Yes.
            site.Get("CommonPages/ApplyForNOC.aspx?iProposalID=1&iDsgId=1003");
            Assert.Contains("Is this available?", site.Html);
            Assert.Contains("Fire NOC", site.Html);
            Assert.DoesNotContain("Tree Authority NOC", site.Html);
            Assert.Matches("id=\"radioYes3\"[^>]*value=\"Yes\"  checked=\"checked\"", site.Html);
            // Save posts through RadAjaxManager2, and the response carries clkClose(); as script.
            site.PostBack("RadAjaxManager2", "Save");
            Assert.Contains("clkClose();", site.Html);

            site.Get("CommonPages/ApplyForNOC.aspx?iProposalID=1&itypeID=2");
            Assert.Contains("<span>INPROCESS</span>", site.Html);

            // A proposal with no saved checklist gets the template instead, here with 2 NOC items
            // counted in hidNOCcaunt.
            site.Get("CommonPages/ApplyForNOC.aspx?iProposalID=" + NewId() + "&iDsgId=1");
            Assert.Contains("Consultant Initiate", site.Html);
            Assert.Contains("Tree Authority NOC", site.Html);
            Assert.Equal("2", site.Value("hidNOCcaunt"));
        }

        [Fact]
        public void ScrutinyReports_TabPerReport_ClickShowsIt_NoneNotAvailable()
        {
            // The report files are read from TempFiles under the upload folder; they are written
            // here and deleted in finally, so the last check sees none.
            string sDir = Path.Combine(UploadRoot(), "TempFiles");
            string sCheck = Path.Combine(sDir, "CheckList.html"), sPlot = Path.Combine(sDir, "PlotArea.htm");
            Site site = Site.SignIn();
            try
            {
                File.WriteAllText(sCheck, "<p>Checklist report</p>");
                File.WriteAllText(sPlot, "<p>Plot area report</p>");
                site.Get("Master/ScrutinyReports.aspx");
                // Each report file gives a tab; with no file for Objection no tab is shown for it.
                Assert.Contains(">Summary</a>", site.Html);
                Assert.Contains(">Detail</a>", site.Html);
                Assert.DoesNotContain(">Objection</a>", site.Html);
                Assert.Contains("<p>Checklist report</p>", site.Html);
                // Posting back with PlotArea as the event target shows that report in place of the
                // first one.
                site.PostBack("PlotArea", "");
                Assert.Contains("<p>Plot area report</p>", site.Html);
                Assert.DoesNotContain("<p>Checklist report</p>", site.Html);
                // sFirstReportName picks the report shown on first load.
                site.Get("Master/ScrutinyReports.aspx?sFirstReportName=PlotArea");
                Assert.Contains("<p>Plot area report</p>", site.Html);
            }
            finally
            {
                File.Delete(sCheck);
                File.Delete(sPlot);
            }
            // With both files deleted the page shows the not-available text.
            site.Get("Master/ScrutinyReports.aspx");
            Assert.Contains("Report(s) is not available", site.Html);
        }

        [Fact]
        public void UserRemarks_OpensWithTheGivenMessage()
        {
            Site site = Site.SignIn();
            // The query values are copied into hidden fields; the remarks themselves are fetched
            // by the page's script from CommonService.asmx.
            site.Get("CommonPages/UserRemarks.aspx?iMessageId=1&isPageHeader=0");
            Assert.Equal("1", site.Value("hidMsgID"));
            Assert.Equal("0", site.Value("hidPageHeader"));
            Assert.Contains("CommonService.asmx/GetUserRemarkDetails", site.Html);
        }
    }
}
