/*
 * Drives the admin site's person pages end to end. Each test seeds rows straight into the database
 * through Site.Scalar, signs in, loads a page with Site.Get and sends post-backs with
 * Site.PostBack. It then checks both the page text left in site.Html and the stored rows. The
 * helpers share the setup: Unique adds GUID digits so names from earlier runs are not reused in
 * practice, and NewPerson and NewOfficeWithPosts create fixtures. OpenEmployeeForm replays the
 * department and office selections that the employee form needs before its SaveAll post-back.
 * Names are stored as first$middle$last and address lines are joined by $, and several assertions
 * rely on that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    public class PeopleTests
    {
        private static string Unique(string prefix)
        {
            // Guid format N gives 32 hex digits with no dashes, and the first 10 are kept, so
            // Unique("p") yields an 11-character login.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        // A signed-in person of department 1, designation 1, with the given name, address and title code.
        private static string NewPerson(string name, string address, string initials)
        {
            // The password is Md5 of "pw", so callers sign in with SignIn(login, "pw").
            // PasswordChanged is true, and the fixed ids give department 1, designation 1, role 4,
            // organisation 1 and class 5.
            string login = Unique("p");
            // The INSERT has no RETURNING clause, so Scalar's result is ignored. The generated
            // login is the handle tests use to find the row again.
            Site.Scalar("INSERT INTO Person (Initials, Name, Address, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, RoleID, OrgId, ClassID, Status) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, true, 1, 1, 4, 1, 5, 1)", initials, name, address, login, Site.Md5("pw"));
            return login;
        }

        // An office of department 1 with two posts of designation 1: [office, post1, post2].
        private static string[] NewOfficeWithPosts()
        {
            // The office id is kept as a string because it is posted as a form value. It is parsed
            // back to int for each post's OfficeId parameter.
            string office = Site.Scalar("INSERT INTO Record$Location (LocationName, GroupType, DeptID, OrgID) VALUES (@p0, 1, 1, 1) RETURNING LocationID",
                Unique("Office ")).ToString();
            // Slot 0 holds the office and the loop fills slots 1 and 2, so callers refer to the
            // posts as ids[1] and ids[2].
            string[] ids = { office, "", "" };
            for (int i = 1; i <= 2; i++)
                ids[i] = Site.Scalar("INSERT INTO MstPost (PostName, OfficeId, DesignationId, OrgID) VALUES (@p0, @p1, 1, 1) RETURNING ID",
                    Unique("Post "), int.Parse(office)).ToString();
            return ids;
        }

        // The employee form as a user fills it: department 1, designation 1, the office; then the given fields on top.
        private static string EmployeePostBack(Site site, string task, string office, params string[] fields)
        {
            // Pairs alternate name and value. cboOfficeLocation takes the caller's office, and the
            // login and password fields are left for callers to append.
            string[] form = { "cboTitle", "2", "txtFirstName", "Emma", "txtMiddleName", "", "txtLastName", "Stone", "txtSName", "ES",
                "cboParentDepartment", "1", "cboParentDesignation", "1", "cboOfficeLocation", office, "cboConsole", "4",
                "txtAddress1", "1 Main St", "txtAddress2", "East", "txtCity", "Pune", "txtZip", "411001", "txtMobNo", "99", "txtEmail", "e@x.in" };
            // Extra fields are appended after the defaults, not merged, so a repeated name such as
            // txtCity is sent twice. The edit test expects the later value, Nagpur, to be stored.
            return site.PostBack("TelerikAjaxManager1", task, form.Concat(fields).ToArray());
        }

        // Opens the form and picks department, designation and office, as the selects' onchange do.
        private static Site OpenEmployeeForm(string path, string office)
        {
            Site site = Site.SignIn();
            site.Get(path);
            // The tests check the post list right after this helper, so both selection post-backs
            // run before any SaveAll. Each one resends the whole default form with the chosen
            // office.
            EmployeePostBack(site, "cboParentDepartment", office);
            EmployeePostBack(site, "cboOfficeLocation", office);
            return site;
        }

        [Fact]
        public void AddEmployee_PersonSignsInWithThePassword_AndEditStoresChanges()
        {
            // A fresh office per test means its two posts start unoccupied.
            string[] ids = NewOfficeWithPosts();
            string login = Unique("emp");
            Site site = OpenEmployeeForm("Master/addEmployee.aspx", ids[0]);
            // An unoccupied post is listed under its own id and coloured green.
            Assert.Contains("value=\"" + ids[1] + "\" style=\"color:Green\"", site.Html);
            // The hidden password fields carry Site.Md5 of the password, while SignIn below takes
            // the plain text Secret1.
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", ids[1], "txtUserID", login, "hidPassword", Site.Md5("Secret1"), "hidCnfPassword", Site.Md5("Secret1"));
            Assert.Contains("Refresh('Employee is Added.', 'true')", site.Html);
            // Landing on Home.aspx is the sign-in success check used throughout.
            Assert.EndsWith("Home.aspx", Site.SignIn(login, "Secret1").Url);

            string id = Site.Scalar("SELECT PersonID FROM Person WHERE LoginNm = @p0", login).ToString();
            // sPersonID opens the same page for the stored person. The office is picked again so
            // the post list is rebuilt.
            site = OpenEmployeeForm("Master/addEmployee.aspx?sPersonID=" + id, ids[0]);
            Assert.Equal("Emma", site.Value("txtFirstName"));
            // The person's own post stays green while editing, so saving again with that post is
            // allowed.
            Assert.Contains("value=\"" + ids[1] + "\" style=\"color:Green\"", site.Html);
            // Empty password fields on an update keep the stored password, as the later sign-in
            // with Secret1 confirms.
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", ids[1], "txtUserID", login, "txtCity", "Nagpur", "hidPassword", "", "hidCnfPassword", "");
            Assert.Contains("Refresh('Employee is Updated.', 'true')", site.Html);
            Assert.Equal("Nagpur", Site.Scalar("SELECT City FROM Person WHERE PersonID = @p0", int.Parse(id)));
            Assert.EndsWith("Home.aspx", Site.SignIn(login, "Secret1").Url);
        }

        [Fact]
        public void AddEmployee_RefusesTakenPost_BadLogin_PasswordMismatch_AndTakenLogin()
        {
            string[] ids = NewOfficeWithPosts();
            string holder = NewPerson("Held$$Post", "", "1");
            // The holder is placed on post 1 directly in the database, bypassing the form.
            Site.Scalar("UPDATE Person SET PostID = @p0 WHERE LoginNm = @p1", int.Parse(ids[1]), holder);
            Site site = OpenEmployeeForm("Master/addEmployee.aspx", ids[0]);
            // A taken post is listed in red with value -1 instead of its id, so choosing it posts
            // -1.
            Assert.Contains("value=\"-1\" style=\"color:Red\"", site.Html);
            string pw = Site.Md5("pw");

            // Each refused save keeps the same site, so the next post-back goes to the same open
            // form.
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", "-1", "txtUserID", Unique("emp"), "hidPassword", pw, "hidCnfPassword", pw);
            Assert.Contains("This post is already occupied. You cannot choose this.", site.Html);
            // The login a b'c holds a space and a quote and is refused with the invalid-login
            // message.
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", ids[2], "txtUserID", "a b'c", "hidPassword", pw, "hidCnfPassword", pw);
            Assert.Contains("Invalid User Login and Password! Please Try Again", site.Html);
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", ids[2], "txtUserID", Unique("emp"), "hidPassword", pw, "hidCnfPassword", Site.Md5("other"));
            Assert.Contains("New Password and Confirm Password are not equal", site.Html);
            // Upper-casing an existing login still counts as taken, so the login check ignores
            // case.
            EmployeePostBack(site, "SaveAll", ids[0], "cboPost", ids[2], "txtUserID", holder.ToUpper(), "hidPassword", pw, "hidCnfPassword", pw);
            Assert.Contains("Refresh('The login name " + holder.ToUpper() + " is already in use.', 'false')", site.Html);
            // None of the four refused saves stored a person on the free post 2.
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Person WHERE PostID = @p0", int.Parse(ids[2])));
        }

        [Fact]
        public void ConsultantRegistration_Adds()
        {
            string regNo = Unique("REG");
            // An empty middle name and a home phone of 020-1 are checked later against the stored
            // Name and Phone.
            string[] form = { "cboTitle", "1", "txtFirstName", "Carl", "txtMiddleName", "", "txtLastName", "Kent", "txtQualification", "B.Arch",
                "txtRegistrationNo", regNo, "txtEmailId", "c@x.in", "txtMobile", "98", "txtHomePhone", "020-1", "txtFax", "", "txtAreaAddress", "Lane 4",
                "cboCountry", "India", "cboState", "Maharashtra", "cboCity", "Pune", "txtZip", "411002", "IDProofType", "PAN", "txtAadhaarNo", "ABCDE1234F" };
            Site site = Site.SignIn();
            site.Get("Person/consultantRegi.aspx");
            site.PostBack("RadAjaxManager1", "SaveAll", form);
            Assert.Contains("Refresh('Consultant is Added.')", site.Html);
            // A matching row must exist. The filters check that the name is stored as Carl$$Kent
            // with the empty middle kept, that PersonTypeID is 2, and that txtHomePhone went to
            // Phone.
            object id = Site.Scalar("SELECT PersonID FROM Person WHERE RegistrationNo = @p0 AND PersonTypeID = 2 AND Phone = '020-1' AND Name = 'Carl$$Kent'", regNo);
            Assert.NotNull(id);
        }

        [Fact]
        public void PersonInfo_ShowsOwnDetails_AndSavesContactData()
        {
            string login = NewPerson("Ivy$$Lane", "Old road", "4");
            Site site = Site.SignIn(login, "pw");
            site.Get("Person/personInfo.aspx");
            // Title code 4 renders as Miss, and department 1 renders as Administration.
            Assert.Contains(">Miss</span>", site.Html);
            // The empty middle part of Ivy$$Lane becomes two spaces between first and last name.
            Assert.Contains(">Ivy  Lane</span>", site.Html);
            Assert.Contains(">Administration</span>", site.Html);
            Assert.Contains(">Old road</span>", site.Html);

            // Only contact fields are posted. The page is re-rendered with the new values, as the
            // email label check shows.
            site.PostBack("RadAjaxManager1", "Save", "txtEmailId", "ivy@x.in", "txtMobile", "91", "txtHomePhone", "022-5", "txtFax", "",
                "txtAreaAddress", "New road", "txtCity1", "Thane", "txtState", "MH", "txtCountry1", "India", "txtZip", "400601");
            Assert.Contains("radalert(\" Profile is updated successfully\")", site.Html);
            Assert.Contains(">ivy@x.in</span>", site.Html);
            // Concatenating with | lets one query compare six columns at once.
            Assert.Equal("ivy@x.in|91|022-5|New road|Thane|400601", Site.Scalar("SELECT Email || '|' || Mobile || '|' || Phone || '|' || Address || '|' || City " +
                "|| '|' || Zip FROM Person WHERE LoginNm = @p0", login));

            // A 27-character zip is posted alone, and the page reports a value too long message.
            site.PostBack("RadAjaxManager1", "Save", "txtZip", "400601 400601 400601 400601");
            Assert.Contains("value too long", site.Html);
        }

        [Fact]
        public void Profile_SplitsNameAndAddress_SavesTitleCode_AndHomeHeaderStillReads()
        {
            // The name splits on $ into three text boxes and the address into two lines.
            string login = NewPerson("Ann$Bea$Cole", "Line one$Line two", "2");
            Site site = Site.SignIn(login, "pw");
            site.Get("RALNETEC/Syvalio/PRIRIVIA/Master/Profile.aspx");
            Assert.Equal("Ann", site.Value("txtFirstName"));
            Assert.Equal("Bea", site.Value("txtMiddleName"));
            Assert.Equal("Cole", site.Value("txtLastName"));
            Assert.Equal("Line one", site.Value("txtLine1"));
            Assert.Equal("Line two", site.Value("txtLine2"));
            // Title code 2 is preselected in cboTitle.
            Assert.Contains("<option selected=\"selected\" value=\"2\">", site.Html);

            site.PostBack("RadAjaxManager1", "Save", "cboTitle", "3", "txtFirstName", "Anna", "txtMiddleName", "", "txtLastName", "Cole",
                "txtEmailId", "a@x.in", "txtMobile", "1", "txtHomePhone", "2", "txtFax", "3", "txtLine1", "L1", "txtLine2", "L2", "txtZip", "9");
            Assert.Contains("radalert(\"Information has been updated.\")", site.Html);
            // The save stores cboTitle 3 as Initials and rejoins the name with its empty middle as
            // Anna$$Cole. It also joins the two address lines with $.
            Assert.Equal("3|Anna$$Cole|L1$L2", Site.Scalar("SELECT Initials || '|' || Name || '|' || Address FROM Person WHERE LoginNm = @p0", login));
            // A second save with an over-long zip fails, and the home header below still reads the
            // stored name.
            site.PostBack("RadAjaxManager1", "Save", "cboTitle", "3", "txtFirstName", "Anna", "txtZip", "400601 400601 400601 400601");
            Assert.Contains("value too long", site.Html);
            site.Get("Home.aspx");
            // Home.aspx renders title code 3 as Ms. and the empty middle as a double space.
            Assert.Contains("Ms. Anna  Cole", site.Html);
        }
    }
}
