/*
 * Drives the Department and Designation pages end to end through a signed-in Site. Each test
 * writes its own rows straight into the database, posts the page's ajax events, then checks both
 * the returned HTML and the stored rows. Unique adds a random suffix to every name, so tests don't
 * collide with each other or with earlier runs. Options turns a rendered select into one string
 * that Contains or Equal can match. On both pages hidSelectedDeptID carries "0" for a new row, one
 * id for an update, or a comma-separated id list for Activate and DeActivate.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    public class DepartmentDesignationTests
    {
        private const string Ajax = "TelerikAjaxManager1";

        /// <summary>
        /// Takes the first 8 of the 32 hex digits of a GUID, so Unique("Dept") gives something like
        /// "Dept 3f9a0c1e".
        /// </summary>
        private static string Unique(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static Site Open(string page)
        {
            Site site = Site.SignIn();
            site.Get(page);
            return site;
        }

        /// <summary>
        /// Inserts past the page with code 'T', type 1 and organisation 1, and returns the
        /// DepartmentID from the RETURNING clause.
        /// </summary>
        private static int NewDepartment(string name)
        {
            return Convert.ToInt32(Site.Scalar("INSERT INTO Department (DepartmentName, DepartmentCode, DepartmentType, OrgID) VALUES (@p0, 'T', 1, 1) RETURNING DepartmentID", name));
        }

        /// <summary>
        /// A parentId of 0 makes a top-level designation. Passing another designation's id nests
        /// the new one under it.
        /// </summary>
        private static int NewDesignation(string name, int deptId, int parentId)
        {
            return Convert.ToInt32(Site.Scalar("INSERT INTO Designation (DesignationName, DesignationShortName, DeptID, OrgID, ParentID) VALUES (@p0, 'S', @p1, 1, @p2) RETURNING DesignationID",
                name, deptId, parentId));
        }

        // The <option>s of a select in the last page, as "value=text;" pairs.
        private static string Options(Site site, string id)
        {
            // Takes the inner HTML of the first select whose tag holds this id. The lazy (.*?)
            // with Singleline stops at the first closing tag, even across line breaks. If no
            // select matches, Groups[1] is empty and the result is "".
            string select = Regex.Match(site.Html, "<select[^>]*id=\"" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            string list = "";
            // Unnamed groups are numbered before named ones, so Groups[1] is the value and
            // Groups[2] the text. An option counts as selected only when "selected" comes before
            // value in its tag, and it then gets a leading "*", e.g. "*12=Clerk;".
            foreach (Match m in Regex.Matches(select, "<option(?<sel>[^>]*selected[^>]*)?[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>"))
                list += (m.Groups["sel"].Success ? "*" : "") + m.Groups[1].Value + "=" + m.Groups[2].Value + ";";
            return list;
        }

        [Fact]
        public void Department_AddThenUpdate()
        {
            string name = Unique("Dept"), renamed = Unique("Dept");
            Site site = Open("Department/Department.aspx");
            // The type select has 0 as its placeholder and types 1 to 3. The type value posted
            // later is what the stored row holds as ParentID.
            Assert.Contains("0=---Select Department Type---;1=Administration;2=Town Planning;3=Engineering;", Options(site, "cboDepartmentType"));
            site.PostBack(Ajax, "SaveData", "txtDepartmentName", name, "txtCodeNo", "C1", "cboDepartmentType", "2", "hidSelectedDeptID", "0");
            Assert.Contains("Department has been added successfully.!", site.Html);
            Assert.Contains("clkReset();", site.Html);
            // Looks the row up by every field the save should have written, StatusFlag included,
            // so a null id means one of them differs.
            object id = Site.Scalar("SELECT DepartmentID FROM Department WHERE DepartmentName = @p0 AND DepartmentCode = 'C1' AND ParentID = 2 AND OrgID = 1 AND StatusFlag", name);
            Assert.NotNull(id);

            // Posting the found id instead of "0" makes the same event an update. Type "0" then
            // stores ParentID 0, read back as "name|C2|0".
            site.PostBack(Ajax, "SaveData", "txtDepartmentName", renamed, "txtCodeNo", "C2", "cboDepartmentType", "0", "hidSelectedDeptID", id.ToString());
            Assert.Contains("Department has been updated successfully.!", site.Html);
            Assert.Equal(renamed + "|C2|0", Site.Scalar("SELECT DepartmentName || '|' || DepartmentCode || '|' || ParentID FROM Department WHERE DepartmentID = @p0", id));
        }

        [Fact]
        public void Department_DeactivateAndActivateSeveral()
        {
            // c is never posted, so its unchanged StatusFlag shows that only the listed ids are
            // touched.
            int a = NewDepartment(Unique("Dept")), b = NewDepartment(Unique("Dept")), c = NewDepartment(Unique("Dept"));
            string ids = a + "," + b;
            Site site = Open("Department/Department.aspx");
            site.PostBack(Ajax, "DeActivate", "hidSelectedDeptID", ids);
            Assert.Contains("Selected department(s) are deactivated successfully.!", site.Html);
            // Deactivation clears StatusFlag, sets Status 0 and ModifiedByID 1 on both rows.
            // count(*) comes back as a 64-bit value, hence 2L.
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Department WHERE DepartmentID IN (@p0, @p1) AND NOT StatusFlag AND Status = 0 AND ModifiedByID = 1", a, b));
            Assert.Equal(true, Site.Scalar("SELECT StatusFlag FROM Department WHERE DepartmentID = @p0", c));
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", ids);
            Assert.Contains("Selected department(s) are Activated successfully.!", site.Html);
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Department WHERE DepartmentID IN (@p0, @p1) AND StatusFlag AND Status = 1", a, b));
        }

        [Fact]
        public void Department_RefusesDuplicateOrEmptyName_AndStatusWithoutSelection()
        {
            string name = Unique("Dept");
            NewDepartment(name);
            Site site = Open("Department/Department.aspx");
            // Spaces around the name and upper case still clash with the existing name, so the
            // duplicate check trims and ignores case.
            site.PostBack(Ajax, "SaveData", "txtDepartmentName", " " + name.ToUpper() + " ", "txtCodeNo", "X", "cboDepartmentType", "0", "hidSelectedDeptID", "0");
            Assert.Contains("Department name already exists.", site.Html);
            site.PostBack(Ajax, "SaveData", "txtDepartmentName", "  ", "txtCodeNo", "X", "cboDepartmentType", "0", "hidSelectedDeptID", "0");
            Assert.Contains("Please enter the department name.", site.Html);
            int other = NewDepartment(Unique("Dept"));
            // Renaming a different department to the taken name is refused too, so the check also
            // runs on update.
            site.PostBack(Ajax, "SaveData", "txtDepartmentName", name, "txtCodeNo", "X", "cboDepartmentType", "0", "hidSelectedDeptID", other.ToString());
            Assert.Contains("Department name already exists.", site.Html);
            // Only one row has the name, so none of the refused saves wrote anything.
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM Department WHERE lower(DepartmentName) = lower(@p0)", name));
            // "0" isn't taken as an empty selection: it reaches the database step and returns the
            // access error. Only the empty string posted last gets the selection prompt.
            site.PostBack(Ajax, "DeActivate", "hidSelectedDeptID", "0");
            Assert.Contains("Error Occurred while Database access ", site.Html);
            // A department no longer there.
            Site.Scalar("DELETE FROM Department WHERE DepartmentID = @p0", other);
            // Activating an id that no longer exists also gives the database-access error.
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", other.ToString());
            Assert.Contains("Error Occurred while Database access ", site.Html);
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", "");
            Assert.Contains("Please select at least one department.", site.Html);
        }

        [Fact]
        public void Designation_ParentListsFollowDepartmentAndEditedRow()
        {
            int dept = NewDepartment(Unique("Dept")), other = NewDepartment(Unique("Dept"));
            string boss = Unique("Boss"), clerk = Unique("Clerk"), elsewhere = Unique("Other");
            int bossId = NewDesignation(boss, dept, 0);
            NewDesignation(clerk, dept, bossId);
            int elsewhereId = NewDesignation(elsewhere, other, 0);
            Site site = Open("Designation/Designation.aspx");
            Assert.Contains("0=---Select Department---;", Options(site, "cboParentDepartment"));
            Assert.Contains(dept + "=", Options(site, "cboParentDepartment"));
            // Before a department is chosen, the parent list holds only the -1 placeholder. Equal
            // makes any extra option fail.
            Assert.Equal("-1=---Select Parent Designation---;", Options(site, "cboParentDesignation"));

            // fillDesign lists every designation of the posted department, nested or not, and none
            // from the other department.
            site.PostBack(Ajax, "fillDesign", "cboParentDepartment", dept.ToString());
            string list = Options(site, "cboParentDesignation");
            Assert.Contains(bossId + "=" + boss + ";", list);
            Assert.Contains(clerk, list);
            Assert.DoesNotContain(elsewhere, list);

            // fillDesignByID marks the row named in HiddenFieldParentID as selected, even though
            // it belongs to the other department. The placeholder becomes value 0, and the
            // department's own designations stay listed.
            site.PostBack(Ajax, "fillDesignByID", "cboParentDepartment", dept.ToString(), "HiddenFieldParentID", elsewhereId.ToString());
            list = Options(site, "cboParentDesignation");
            Assert.StartsWith("0=---Parent Designation---;", list);
            Assert.Contains("*" + elsewhereId + "=" + elsewhere + ";", list);
            Assert.Contains(boss, list);
        }

        [Fact]
        public void Designation_AddUpdateDeactivateActivate()
        {
            int dept = NewDepartment(Unique("Dept"));
            int bossId = NewDesignation(Unique("Boss"), dept, 0);
            // The apostrophe checks that the name is stored exactly as posted, since the lookup
            // below compares it through a parameter.
            string name = Unique("Engineer's aide"), renamed = Unique("Senior");
            Site site = Open("Designation/Designation.aspx");
            // Loads the department's designations into the parent list before SaveData posts
            // bossId as the chosen parent.
            site.PostBack(Ajax, "fillDesign", "cboParentDepartment", dept.ToString());
            site.PostBack(Ajax, "SaveData", "cboParentDepartment", dept.ToString(), "cboParentDesignation", bossId.ToString(),
                "txtDesignationName", name, "txtShortName", "EA", "txtSystemCode", "S1", "hidSelectedDeptID", "0");
            Assert.Contains("Designation has been added successfully.", site.Html);
            Assert.Contains("RefreshList();", site.Html);
            // The query checks txtSystemCode against SysCode, the department against DeptID and
            // the chosen parent against ParentID.
            object id = Site.Scalar("SELECT DesignationID FROM Designation WHERE DesignationName = @p0 AND DesignationShortName = 'EA' AND SysCode = 'S1' " +
                "AND DeptID = @p1 AND ParentID = @p2 AND OrgID = 1 AND StatusFlag", name, dept, bossId);
            Assert.NotNull(id);

            site.PostBack(Ajax, "SaveData", "cboParentDepartment", dept.ToString(), "cboParentDesignation", bossId.ToString(),
                "txtDesignationName", renamed, "txtShortName", "SR", "txtSystemCode", "S2", "hidSelectedDeptID", id.ToString());
            Assert.Contains("Designation has been updated successfully.", site.Html);
            Assert.Equal(renamed + "|SR|S2", Site.Scalar("SELECT DesignationName || '|' || DesignationShortName || '|' || SysCode FROM Designation WHERE DesignationID = @p0", id));

            // Both the new designation and its parent are switched together, e.g. "57,56".
            string ids = id + "," + bossId;
            site.PostBack(Ajax, "DeActivate", "hidSelectedDeptID", ids);
            Assert.Contains("Designation(s) has been deactivated successfully.", site.Html);
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Designation WHERE DesignationID IN (@p0, @p1) AND NOT StatusFlag", id, bossId));
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", ids);
            Assert.Contains("Designation(s) has been activated successfully.", site.Html);
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Designation WHERE DesignationID IN (@p0, @p1) AND StatusFlag", id, bossId));
        }

        [Fact]
        public void Designation_RefusesDuplicateInSameDepartmentOnly_AndStatusWithoutSelection()
        {
            int dept = NewDepartment(Unique("Dept")), other = NewDepartment(Unique("Dept"));
            string name = Unique("Clerk");
            NewDesignation(name, dept, 0);
            Site site = Open("Designation/Designation.aspx");
            // Only department and name are posted, and the lower-cased name still clashes within
            // the same department.
            site.PostBack(Ajax, "SaveData", "cboParentDepartment", dept.ToString(), "txtDesignationName", name.ToLower(), "hidSelectedDeptID", "0");
            Assert.Contains("Designation name already exists in this department.", site.Html);
            // The same name in another department is accepted. Parent "-1" is stored as ParentID
            // 0, so both rows match the count.
            site.PostBack(Ajax, "SaveData", "cboParentDepartment", other.ToString(), "cboParentDesignation", "-1", "txtDesignationName", name, "hidSelectedDeptID", "0");
            Assert.Contains("Designation has been added successfully.", site.Html);
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Designation WHERE lower(DesignationName) = lower(@p0) AND ParentID = 0", name));
            int second = NewDesignation(Unique("Clerk"), dept, 0);
            // Renaming a second designation of the first department to the taken name is refused,
            // and the count stays 2.
            site.PostBack(Ajax, "SaveData", "cboParentDepartment", dept.ToString(), "txtDesignationName", name, "hidSelectedDeptID", second.ToString());
            Assert.Contains("Designation name already exists in this department.", site.Html);
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM Designation WHERE lower(DesignationName) = lower(@p0)", name));
            site.PostBack(Ajax, "DeActivate", "hidSelectedDeptID", "");
            Assert.Contains("Please select at least one designation.", site.Html);
            // Once the row is deleted, Activate on its id reaches the database and returns the
            // access error.
            Site.Scalar("DELETE FROM Designation WHERE DesignationID = @p0", second);
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", second.ToString());
            Assert.Contains("Error Occurred while Database access ", site.Html);
        }
    }
}
