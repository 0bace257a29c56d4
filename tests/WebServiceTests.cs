/*
 * Checks the service's methods against seeded data by posting name/value pairs straight to the
 * service, with no page hidden fields, through one administrator session. Call cuts each response
 * down to the decoded string the method returned, and the tests assert on substrings or exact
 * JSON. The department test saves through the page's Ajax postback first, then reads the row back
 * through the service.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // The web service as the site serves it: POST to DataService/CommonService.asmx/<method>, signed in as the administrator.
    public class WebServiceTests
    {
        /// <summary>
        /// Signed in once, when the class is first used, and shared by every test here, so all
        /// calls ride the same session cookie.
        /// </summary>
        private static readonly Site Admin = Site.SignIn();

        // The string the method returns (the grid XML or JSON inside the service's <string> element).
        internal static string Call(Site site, string method, params string[] nameValues)
        {
            // Pairs are read two at a time; a repeated name keeps its last value.
            Dictionary<string, string> fields = new Dictionary<string, string>();
            for (int i = 0; i < nameValues.Length; i += 2)
                fields[nameValues[i]] = nameValues[i + 1];
            string xml = site.PostTo("DataService/CommonService.asmx/" + method, fields);
            // Under Singleline the greedy match spans from the first string tag to the last
            // closing one, across line breaks; no match yields an empty string. Decoding turns
            // &lt;Grid&gt; back into <Grid> so assertions use plain markup.
            return WebUtility.HtmlDecode(Regex.Match(xml, "<string[^>]*>(.*)</string>", RegexOptions.Singleline).Groups[1].Value);
        }

        /// <summary>
        /// Each row is the method, a substring its result must contain, then its parameters as
        /// name/value pairs; several attributes are matched as one substring, so their order in the
        /// service's output matters.
        /// </summary>
        [Theory]
        [InlineData("getDesignationList", "Name=\"Deputy Engineer\"", "sDeptID", "")]
        [InlineData("getOfficeCategory", "CATE=\"Ward\"", "sDeptID", "", "piObjectCategory", "1")]
        [InlineData("getOfficeGrid", "Name=\"Main Office\"", "sDeptID", "", "piGroupType", "0")]
        [InlineData("getPostDetails", "IsChecked=\"1\" SanctionID=\"1\" DesignationName=\"Executive Engineer\" DesignationID=\"1002\" NoofPosts=\"2\"", "sLocationID", "3", "sDeptID", "")]
        [InlineData("getPostOfficeGrid", "PNAME=\"Executive Engineer 1\" SNAME=\"EE1\" ENAME=\"\" OrgID=\"1\" DEPT=\"1\"", "sOfficeID", "3", "sDesignationID", "1002", "sDeptID", "")]
        [InlineData("LoadWardList", "WDLST=\"Ward 1\"", "iOrgId", "1", "iPostID", "1", "iDeptId", "1", "plDesignId", "1002")]
        [InlineData("getEmployeeList", "Name=\"System  Administrator\" DeptName=\"Administration\"", "sDesignID", "1")]
        [InlineData("GetConsultantList", "Name=\"Neha  Shah\" RegNo=\"ARCH/2020/17\"")]
        [InlineData("getAttahments", "AttachedFileName=\"Drawing.pdf\"", "sRefID", "1", "sRecTypID", "-1", "sRecSubTypID", "", "sProposalID", "-1")]
        [InlineData("GetRoleList", "N=\"Administrator\" RID=\"4\"", "sOrgID", "1")]
        [InlineData("GetDeptRoleList", "N=\"Administrator\" RID=\"4\" DID=\"1\"", "DeptID", "1")]
        [InlineData("GetWorkFlowList", "MOD=\"Building Proposal\" PRC=\"New Building Permission\"")]
        [InlineData("GetProcessFlowList", "STPNO=\"2\" DESIG=\"1002\" REVW=\"0\" APRV=\"1\"", "RuleId", "1", "StepNo", "2")]
        [InlineData("GetConditionsList", "ID=\"1\" DEF=\"No Condition is available\" RULE=\"\" STP=\"2\"", "DefinationId", "1", "RuleId", "0")]
        [InlineData("GetDocumentNumberList", "DT=\"Permission Letter\" ID=\"1\" DTID=\"8111\" NUMF=\"BP-W/Z\"", "lsDoc", "811")]
        [InlineData("GetDocumentSeriesList", "PRFX=\"BP-\" ATTR=\"Ward\"", "DocNmConfigID", "1")]
        [InlineData("DocumentsListService", "documentName=\"Building Plan Drawing\"", "LinkServiceId", "1", "sProposalID", "2")]
        [InlineData("GetDocumentList", "\"documentname\":\"Building Plan Drawing\"", "LinkServiceId", "1", "sProposalID", "2")]
        [InlineData("GetUserRemarkDetails", "EngineerName=\"Asha  Kulkarni\" Designation=\"Junior Engineer\"", "MessageID", "1", "rdoSelection", "0")]
        [InlineData("GetUserRemarkDetails", "EngineerName=\"Asha  Kulkarni\" Designation=\"(Junior Engineer)\"", "MessageID", "1", "rdoSelection", "3")]
        [InlineData("getFilterDocuments", "<B><I /></B>", "sProposalID", "1")]
        public void GridMethod_HoldsTheSavedRows(string method, string expected, params string[] nameValues)
        {
            string result = Call(Admin, method, nameValues);
            Assert.Contains(expected, result);
            // The process flow result must also hold REVW='Review' in single quotes, and
            // DocumentsListService is rechecked with proposal 1, whose list must lack the drawing
            // found for proposal 2.
            if (method == "GetProcessFlowList")
                Assert.Contains("REVW='Review'", result);
            if (method == "DocumentsListService")
                Assert.DoesNotContain("Building Plan Drawing", Call(Admin, method, "LinkServiceId", "1", "sProposalID", "1"));
        }

        [Fact]
        public void DepartmentSavedThroughItsPage_ShowsInTheGrid()
        {
            // A GUID-derived name per run keeps the Name assertion from matching a department
            // saved by an earlier run.
            string name = "Dept " + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            // The page is fetched first so PostBack has its form and hidden fields; this replaces
            // the shared session's current page.
            Admin.Get("Department/Department.aspx");
            Admin.PostBack("TelerikAjaxManager1", "SaveData", "txtDepartmentName", name, "txtCodeNo", "WS", "cboDepartmentType", "0", "hidSelectedDeptID", "0");
            Assert.Contains("Name=\"" + name + "\"", Call(Admin, "getDepartmentList", "sParentID", "0"));
        }

        [Fact]
        public void SearchAndStatusDashboard_CountTheSeededFiles()
        {
            // The fragment 001 finds BP/2026/001 but not T/2026/002, so the search matches part of
            // a number; the full number finds the other file.
            string found = Call(Admin, "getSearchFile", "sFileNo", "001");
            Assert.Contains("\"fileno\":\"BP/2026/001\"", found);
            Assert.DoesNotContain("T/2026/002", found);
            Assert.Contains("\"fileno\":\"T/2026/002\"", Call(Admin, "getSearchFile", "sFileNo", "T/2026/002"));
            // Counts per target post: at post 5, statuses 1 and 2 give 2 while status 2 alone
            // gives 1, so one file is in each status; post 6 has none.
            Assert.Equal("[{\"count\":2}]", Call(Admin, "getStatusDashboard", "sStatus", "1,2", "sTargetPostID", "5"));
            Assert.Equal("[{\"count\":1}]", Call(Admin, "getStatusDashboard", "sStatus", "2", "sTargetPostID", "5"));
            Assert.Equal("[{\"count\":0}]", Call(Admin, "getStatusDashboard", "sStatus", "1,2", "sTargetPostID", "6"));
        }

        [Fact]
        public void Charts_CountTheSeededProposals()
        {
            // An empty prefix returns both seeded labels, with one proposal each.
            Assert.Equal("[{\"label\":\"Ward 1\",\"value\":1},{\"label\":\"Zone A\",\"value\":1}]", Call(Admin, "getPieChartData", "prefix", ""));
            string[] range = { "sStartDate", "01/01/2026", "sEndDate", "12/31/2026" };
            // range is reused as name/value pairs; the third donut call keeps its names but
            // narrows the values to a single month and, with designation 7, expects an empty
            // array.
            Assert.Equal("[{\"label\":\"Ward 1\",\"value\":1},{\"label\":\"Zone A\",\"value\":1}]", Call(Admin, "getDonutChartData",
                "sOutputBy", "Zone", range[0], range[1], range[2], range[3], "sSelectedDesignID", "0", "sSelectedPersonID", "0"));
            Assert.Equal("[{\"label\":\"New Construction\",\"value\":1}]", Call(Admin, "getDonutChartData",
                "sOutputBy", "Case", range[0], range[1], range[2], range[3], "sSelectedDesignID", "1002", "sSelectedPersonID", "1002"));
            Assert.Equal("[]", Call(Admin, "getDonutChartData",
                "sOutputBy", "Case", range[0], "01/01/2026", range[2], "01/31/2026", "sSelectedDesignID", "7", "sSelectedPersonID", "0"));
            // Designation 7 is listed and has exactly one person; the bar chart lists only months
            // with amounts, so February is absent between January and March.
            Assert.Contains("{\"designationname\":\"Deputy Engineer\",\"designationid\":7}", Call(Admin, "getDesignation"));
            Assert.Equal("[{\"personname\":\"Meera  Patil\",\"personid\":1004}]", Call(Admin, "getPersonList", "DesignationID", "7"));
            Assert.Equal("[{\"label\":\"January\",\"value\":2000.00},{\"label\":\"March\",\"value\":2500.00}]",
                Call(Admin, "getBarChartData", "SelectedYear", "2026", "SelectedDept", "1"));
        }
    }
}
