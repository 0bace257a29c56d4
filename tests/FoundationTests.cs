/*
 * Checks sign-in, menus, password change, the encrypt/decrypt round trip, sign-out and two plain
 * pages through Site sessions. NewUser writes a throwaway login straight into the database. Its
 * PasswordChanged flag decides whether that user sees the role's menu or only the password change
 * page. NewUser is internal, so other classes in the assembly can use it too.
 */
using System;
using System.Text;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    public class FoundationTests
    {
        // A user of role 5 in department 1 whose menu is the entitlements 1 and 2; changed = false keeps the issued password.
        internal static string NewUser(string password, bool changed)
        {
            string login = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // ON CONFLICT DO NOTHING and the NOT EXISTS guard create role 5 and its two mappings
            // only once, so repeated calls share them instead of failing or duplicating.
            Site.Scalar("INSERT INTO Role (RoleID, RoleName, DeptID, OrgID) VALUES (5, 'Clerk', 1, 1) ON CONFLICT DO NOTHING");
            Site.Scalar("INSERT INTO RoleMapping (RoleID, DepartmentID, EntitlementID) SELECT 5, 1, e FROM unnest(ARRAY[1,2]) e " +
                "WHERE NOT EXISTS (SELECT 1 FROM RoleMapping WHERE RoleID = 5)");
            // The password is stored as Site.Md5 of the plain text, the same digest ChangePass
            // posts.
            Site.Scalar("INSERT INTO Person (Initials, Name, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, RoleID, OrgId, ClassID) " +
                "VALUES ('2', 'Test$$User', @p0, @p1, @p2, 1, 1, 5, 1, 3)", login, Site.Md5(password), changed);
            return login;
        }

        [Fact]
        public void SignIn_ShowsHomeWithPersonMenuAndDashboard()
        {
            Site site = Site.SignIn();
            // The default sign-in lands on Home.aspx, showing the Administration menu and a
            // dashboard frame for post 0.
            Assert.EndsWith("Home.aspx", site.Url);
            Assert.Contains("Mr. System  Administrator", site.Html);
            Assert.Contains("System Administrator</span>", site.Html);
            Assert.Contains(">Administration</span>", site.Html);
            Assert.Contains("title='Department/Department.aspx'", site.Html);
            Assert.Contains("src=\"DashBoard/DashBoard.aspx?postID=0\"", site.Html);
        }

        [Fact]
        public void SignIn_DashboardGetsThePersonsPost()
        {
            // For this login the frame carries postID 5, and the dashboard page copies that value
            // into hidtargetPostID.
            Site site = Site.SignIn("meera.p", "admin");
            Assert.Contains("src=\"DashBoard/DashBoard.aspx?postID=5\"", site.Html);
            site.Get("DashBoard/DashBoard.aspx?postID=5");
            Assert.Equal("5", site.Value("hidtargetPostID"));
        }

        [Fact]
        public void SignIn_RefusesWrongPasswordOrCaptcha_AndCaptchaIsAGif()
        {
            Site site = new Site();
            string type;
            // The first four bytes of the captcha response must be the GIF signature "GIF8". The
            // type out value isn't checked.
            Assert.Equal("GIF8", Encoding.ASCII.GetString(site.GetBytes("Master/captcha.aspx", out type), 0, 4));
            // A wrong password and a wrong captcha each stay on Login.aspx, each with its own
            // message.
            site.SignInAs("admin", "wrong", "test");
            Assert.EndsWith("Login.aspx", site.Url);
            Assert.Contains("Invalid login name or password.", site.Html);
            site.SignInAs("admin", "admin", "nope");
            Assert.EndsWith("Login.aspx", site.Url);
            Assert.Contains("Please enter the correct captcha code.", site.Html);
        }

        [Fact]
        public void LeftMenu_ComesFromRoleMappingXmlOrOnlyChangePassword()
        {
            Site admin = Site.SignIn();
            admin.Get("Master/LeftMenu.aspx");
            Assert.Contains("RoleEntitlement/AddEntTemplate.aspx", admin.Html);

            // With changed true, the menu comes from entitlements 1 and 2, which include
            // Department but not Designation.
            Site user = Site.SignIn(NewUser("pw1", true), "pw1");
            Assert.Contains("Mrs. Test  User", user.Html);
            user.Get("Master/LeftMenu.aspx");
            Assert.Contains("title='Department/Department.aspx'", user.Html);
            Assert.DoesNotContain("Designation/Designation.aspx", user.Html);

            // With changed false, Home frames the change password page and the menu holds only
            // Change Password.
            Site fresh = Site.SignIn(NewUser("pw1", false), "pw1");
            Assert.Contains("src=\"SecurePages/ChangePass.aspx\"", fresh.Html);
            fresh.Get("Master/LeftMenu.aspx");
            Assert.Contains("Change Password", fresh.Html);
            Assert.DoesNotContain("Department/Department.aspx", fresh.Html);
        }

        private static string ChangePass(Site site, string oldPw, string newPw, string confirmPw)
        {
            site.Get("SecurePages/ChangePass.aspx");
            // All three passwords are hashed before posting, so the page receives digests. The
            // response HTML is returned.
            return site.Post("hidOldPsw", Site.Md5(oldPw), "hidNewPsw", Site.Md5(newPw), "hidCfPsw", Site.Md5(confirmPw), "btnSub", "Submit");
        }

        [Fact]
        public void ChangePass_StoresNewPassword_RefusesWrongOldMismatchAndReuse()
        {
            string login = NewUser("first", false);
            Site site = Site.SignIn(login, "first");
            // The steps run in order on one session. A wrong old password and a mismatched
            // confirmation are refused, the real change succeeds, and changing back to "first" is
            // refused as one of the last five.
            Assert.Contains("Please Enter Correct Password", ChangePass(site, "bad", "second", "second"));
            Assert.Contains("do not match", ChangePass(site, "first", "second", "other"));
            Assert.Contains("Password changed successfully.", ChangePass(site, "first", "second", "second"));
            Assert.Contains("last 5 passwords", ChangePass(site, "second", "first", "first"));
            // "first" no longer signs in, which also shows that the refused change-back stored
            // nothing.
            Assert.EndsWith("Login.aspx", Site.SignIn(login, "first").Url);
            // "second" signs in, and the forced change page is gone.
            Site again = Site.SignIn(login, "second");
            Assert.EndsWith("Home.aspx", again.Url);
            Assert.DoesNotContain("src=\"SecurePages/ChangePass.aspx\"", again.Html);
        }

        [Fact]
        public void EncryptDecrypt_GivesTheTextBack()
        {
            Site site = new Site();
            site.Get("SecurePages/EncryptDecrypt.aspx");
            site.PostBack("btnEncrypt", "", "txtString", "secret text");
            string encrypted = site.Value("txtAns");
            Assert.NotEqual("secret text", encrypted);
            // The text read from txtAns is posted back into txtString, and decrypting it must give
            // the original.
            site.PostBack("btnDecrypt", "", "txtString", encrypted);
            Assert.Equal("secret text", site.Value("txtAns"));
        }

        [Fact]
        public void SignOut_EndsSession_AndAuditRowGetsLogoutTime()
        {
            string login = NewUser("pw", true);
            Site site = Site.SignIn(login, "pw");
            // Loading AutoBrowserClosed writes a logout_time into this user's audit row.
            site.Get("Master/AutoBrowserClosed.aspx");
            Assert.NotNull(Site.Scalar("SELECT logout_time FROM Audit_Trail WHERE User_id = @p0", login));
            site.Get("SecurePages/Logout.aspx");
            // Logout redirects to LogOff.aspx, and Home afterwards no longer shows the user's
            // name.
            Assert.Contains("LogOff.aspx?ULB=1&SName=LANTATRA", site.Url);
            site.Get("Home.aspx");
            Assert.DoesNotContain("Test  User", site.Html);
        }

        [Fact]
        public void ErrorpageAndAudit_Render()
        {
            Site site = new Site();
            Assert.Contains("An error has occurred.", site.Get("SecurePages/Errorpage.aspx"));
            Assert.Contains("Audit", site.Get("SecurePages/audit.aspx"));
        }
    }
}
