/*
 * Exercises the document-number pages through signed-in Site sessions, after building document
 * types, formats and attribute rows directly in the database. Grid and Row build the HTML-encoded
 * XML the series page reads from hdnGridXML. Format reads back a document type's format with
 * non-zero DocStatus for assertions. NodePath searches the last loaded HTML, so it must follow a
 * Get of the list page.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // Document-number formats: the document tree (DNTemplate/List), a format's series (DNSeriesList), copying a format (CpyFormat).
    // Each test makes its own document type under the seeded process 811 (New Building Permission).
    public class DocumentNumberTests
    {
        private static int NewDocType()
        {
            // A random "T" plus 10 hex digits serves as both Name and Code.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // The type sits under 811 with IsDocNumApplied 1. Its Id is what formats store as
            // DocumentTypeID.
            return Convert.ToInt32(Site.Scalar("INSERT INTO ProductClassification (ParentId, Name, Code, Type, IsDocNumApplied) " +
                "VALUES (811, @p0, @p0, 'pDocType', 1) RETURNING Id", name));
        }

        // A format of process 811 and this document type, with rows (prefix, attribute, abbreviation) in that order.
        private static int NewFormat(int docType, int status, params string[] rows)
        {
            // Every format gets DocName 'Letter', separator '/', seed 1 and 4 digits. The status
            // argument becomes DocStatus.
            int id = Convert.ToInt32(Site.Scalar("INSERT INTO CnfgDocumentNumber (DocID, DocName, DocumentTypeID, OrgId, Separator, SeedValue, Digits, " +
                "DocStatus) VALUES (811, 'Letter', @p0, 1, '/', 1, 4, @p1) RETURNING ID", docType, status));
            // rows is read in threes, so its length must be a multiple of three or rows[i + 2]
            // throws. SortOrder gets i, giving 0, 3, 6, and AttributeID gets the attribute name.
            for (int i = 0; i < rows.Length; i += 3)
                Site.Scalar("INSERT INTO CnfgDocNumberAttributes (DocNumConfigID, Prefix, AttributeName, AttributeID, AttributeAbbreviation, SortOrder) " +
                    "VALUES (@p0, @p1, @p2, @p2, @p3, @p4)", id, rows[i], rows[i + 1], rows[i + 2], i);
            return id;
        }

        private static object Format(int docType, string column)
        {
            // column is spliced into the SQL text, so callers can pass an expression such as
            // Separator || '|' || SeedValue. Formats with DocStatus 0 are left out, and the tests
            // expect null when none remains.
            return Site.Scalar("SELECT " + column + " FROM CnfgDocumentNumber WHERE DocID = 811 AND DocumentTypeID = @p0 AND DocStatus <> 0", docType);
        }

        // The series grid as the page posts it (HTML-encoded), one <I> per row.
        private static string Grid(params string[] rows)
        {
            // The whole XML, tags included, is encoded, e.g. "<Grid>" becomes "&lt;Grid&gt;".
            return WebUtility.HtmlEncode("<Grid><Body><B>" + string.Concat(rows) + "</B></Body></Grid>");
        }

        private static string Row(object id, string prefix, string attribute, int order, string del)
        {
            // ATTRID repeats the attribute name. An empty id marks a new row, DEL "1" marks a row
            // to delete, and ORDR gives its order.
            return string.Format("<I ID=\"{0}\" PRFX=\"{1}\" ATTR=\"{2}\" SFX=\"\" SPTR=\"\" DISP=\"1\" ORDR=\"{3}\" NSRS=\"0\" ATTRID=\"{2}\" ABBR=\"\" DEL=\"{4}\"/>",
                id, prefix, attribute, order, del);
        }

        private static string NodePath(Site site, int value)
        {
            // Returns the underscore-joined data-path of the node whose data-value is the given
            // id. If none matches it returns "", and the click posts just "click:".
            return Regex.Match(site.Html, "data-path=\"([0-9_]+)\" data-value=\"" + value + "\"").Groups[1].Value;
        }

        [Fact]
        public void List_ShowsDocumentTree_ClickOnDocumentReloadsItsFormats_OnModuleOnlyExpands()
        {
            Site site = Site.SignIn();
            site.Get("DNTemplate/List.aspx");
            Assert.Contains(">Building Proposal</span>", site.Html);
            Assert.Contains(">New Building Permission</span>", site.Html);
            // Clicking node 811 emits the client call that reloads that document's formats and
            // puts its name into hidDocName.
            site.PostBack("RadTreeACL", "click:" + NodePath(site, 811));
            Assert.Contains("ReloadDocumentNumberList(811,'');", site.Html);
            Assert.Equal("New Building Permission", site.Value("hidDocName"));
            // Node 81 gets neither the reload call nor a name; by the test's name it is a module
            // node that only expands.
            site.PostBack("RadTreeACL", "click:" + NodePath(site, 81));
            Assert.DoesNotContain("ReloadDocumentNumberList(81,", site.Html);
            Assert.Equal("", site.Value("hidDocName"));
        }

        [Fact]
        public void List_PublishesDraftFormat_AndTakesItBackToDraft()
        {
            int docType = NewDocType();
            int id = NewFormat(docType, 1, "BP-", "Ward", "W");
            Site site = Site.SignIn();
            site.Get("DNTemplate/List.aspx");
            site.PostBack("RadTreeACL", "click:" + NodePath(site, 811));

            // With hidStatus 1, the status-1 format becomes 2, and exactly one DocStatus 0 row
            // appears for the same document type.
            site.PostBack("RadAjaxManager2", "UpdateDocStatus", "HidID", id.ToString(), "hidStatus", "1", "hidDocTypeId", docType.ToString());
            Assert.Contains("ReloadDocumentNumberList(811,'');", site.Html);
            Assert.Equal(2, Site.Scalar("SELECT DocStatus FROM CnfgDocumentNumber WHERE ID = @p0", id));
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM CnfgDocumentNumber WHERE DocumentTypeID = @p0 AND DocStatus = 0", docType));

            // hidStatus 2 brings it back to 1, removes the status-0 row, and keeps its one
            // attribute row.
            site.PostBack("RadAjaxManager2", "UpdateDocStatus", "HidID", id.ToString(), "hidStatus", "2", "hidDocTypeId", docType.ToString());
            Assert.Equal(1, Site.Scalar("SELECT DocStatus FROM CnfgDocumentNumber WHERE ID = @p0", id));
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM CnfgDocumentNumber WHERE DocumentTypeID = @p0 AND DocStatus = 0", docType));
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0", id));
        }

        [Fact]
        public void DNSeriesList_SavesFormatWithItsRows_EditKeepsThem_ThenDeletesFlaggedRows()
        {
            int docType = NewDocType();
            Site site = Site.SignIn();
            // ID=0 opens the page for a new format. The later Get appends the stored id to edit
            // it.
            string query = "DNTemplate/DNSeriesList.aspx?DocID=811&DocTypeName=Letter&iDocTypeId=" + docType + "&ID=";
            site.Get(query + "0");
            // For process 811 the attribute list offers Ward but not Plot Area.
            Assert.Contains(">Ward</span>", site.Html);
            Assert.DoesNotContain(">Plot Area</span>", site.Html);
            // Both rows have empty IDs, so both are inserted. The stored values read back as
            // "-|10|5|3|1|1".
            site.PostBack("RadAjaxManager1", "Save", "radSeparator", "-", "radStartWith", "10", "radDigits", "5", "cboStatus", "3",
                "ddlCalYearFormat", "1", "ddlFinYearFormat", "0", "hdnGridXML", Grid(Row("", "NB", "Ward", 1, "0"), Row("", "", "Zone", 2, "0")));
            Assert.Contains("Data saved successfully.", site.Html);
            int id = Convert.ToInt32(Format(docType, "ID"));
            // hidDocId holds "formatId,811", e.g. "27,811".
            Assert.Equal(id + ",811", site.Value("hidDocId"));
            Assert.Equal("-|10|5|3|1|1", Format(docType, "Separator || '|' || SeedValue || '|' || Digits || '|' || DocStatus || '|' || CalYearFormat || '|' || OrgId"));

            site.Get(query + id);
            Assert.Equal("-", site.Value("radSeparator"));
            object ward = Site.Scalar("SELECT ID FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0 AND AttributeName = 'Ward'", id);
            object zone = Site.Scalar("SELECT ID FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0 AND AttributeName = 'Zone'", id);
            // Posting the stored row ids updates the rows in place: the format keeps its ID, and
            // Zone's prefix becomes ZN, read back in SortOrder.
            site.PostBack("RadAjaxManager1", "Save", "radSeparator", "-", "radDigits", "5", "cboStatus", "3", "ddlCalYearFormat", "1",
                "ddlFinYearFormat", "0", "hdnGridXML", Grid(Row(ward, "NB", "Ward", 1, "0"), Row(zone, "ZN", "Zone", 2, "0")));
            Assert.Equal(id, Convert.ToInt32(Format(docType, "ID")));
            Assert.Equal("NB Ward,ZN Zone", Site.Scalar("SELECT string_agg(Prefix || ' ' || AttributeName, ',' ORDER BY SortOrder) " +
                "FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0", id));
            // Delete removes only the rows flagged DEL "1": Ward goes and Zone stays.
            site.PostBack("RadAjaxManager1", "Delete", "radSeparator", "-", "radDigits", "5", "cboStatus", "3", "ddlCalYearFormat", "1",
                "ddlFinYearFormat", "0", "hdnGridXML", Grid(Row(ward, "NB", "Ward", 1, "1"), Row(zone, "ZN", "Zone", 2, "0")));
            Assert.Contains("Data deleted successfully.", site.Html);
            Assert.Equal("ZN Zone", Site.Scalar("SELECT string_agg(Prefix || ' ' || AttributeName, ',') FROM CnfgDocNumberAttributes WHERE DocNumConfigID = @p0", id));
            // With no grid value posted the series itself is still saved.
            site.PostBack("RadAjaxManager1", "Save", "radSeparator", ".", "radDigits", "5", "cboStatus", "3", "ddlCalYearFormat", "1",
                "ddlFinYearFormat", "0", "hdnGridXML", "");
            Assert.Equal(".", Format(docType, "Separator"));
        }

        [Fact]
        public void CpyFormat_ShowsCompanyFormat_CopiesItsRowsUnderThisFormat()
        {
            int source = NewDocType(), target = NewDocType();
            // The source format has status 3, with rows NB-/Ward/W and an empty prefix with
            // Zone/Z.
            NewFormat(source, 3, "NB-", "Ward", "W", "", "Zone", "Z");
            Site site = Site.SignIn();
            site.Get("DNTemplate/CpyFormat.aspx?DocID=811&iDocTypeId=" + target + "&ID=0");
            // The source document type is offered as an option on the copy page.
            Assert.Contains("value=\"" + source + "\"", site.Html);
            site.PostBack("RadAjaxManager1", "getSeries", "cboDocument", source.ToString());
            // getSeries previews prefix plus abbreviation joined by the '/' separator: "NB-" +
            // "W", "/", "Z" gives "NB-W/Z".
            Assert.Contains(">NB-W/Z</span>", site.Html);

            // Copy creates a format under the target type with status 3 and OrgId 1, and copies
            // the rows in order, read back as "NB-Ward,Zone".
            site.PostBack("RadAjaxManager1", "Copy", "cboDocument", source.ToString());
            Assert.Contains("Data Saved Successfully", site.Html);
            int id = Convert.ToInt32(Format(target, "ID"));
            Assert.Equal(id + ",811", site.Value("hidDocId"));
            Assert.Equal("3|1", Format(target, "DocStatus || '|' || OrgId"));
            Assert.Equal("NB-Ward,Zone", Site.Scalar("SELECT string_agg(Prefix || AttributeName, ',' ORDER BY SortOrder) FROM CnfgDocNumberAttributes " +
                "WHERE DocNumConfigID = @p0", id));
        }

        [Fact]
        public void CpyFormat_CompanyWithoutFormatOrNoCompany_NothingIsCopied()
        {
            int other = NewDocType(), target = NewDocType();
            Site site = Site.SignIn();
            site.Get("DNTemplate/CpyFormat.aspx?DocID=811&iDocTypeId=" + target + "&ID=0");
            // "-1" counts as no company chosen.
            site.PostBack("RadAjaxManager1", "getSeries", "cboDocument", "-1");
            Assert.Contains("Please select Company.", site.Html);
            site.PostBack("RadAjaxManager1", "getSeries", "cboDocument", other.ToString());
            // A document type with no format previews as "-".
            Assert.Contains(">-</span>", site.Html);
            site.PostBack("RadAjaxManager1", "Copy", "cboDocument", other.ToString());
            Assert.Contains("Number Format is not available for this Company.", site.Html);
            // A null ID shows that no format with non-zero status was created for the target.
            Assert.Null(Format(target, "ID"));
        }
    }
}
