/*
 * Integration tests that drive the admin site over HTTP through Site and check pages that need
 * only the basic controls: the forgotten-password flow, Documents postbacks, and list and
 * dashboard pages. The password tests create a fresh user with an address of its own, post the
 * forgotten-password form, read the mails written as .eml files into a pickup folder, and follow
 * the mailed link. The other tests sign in, load a page with query values, and check hidden fields
 * or rendered text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // The pages that need nothing more than the stand-ins: forgotten password, Documents, lists and dashboards.
    public class BasicPagesTests
    {
        /// <summary>
        /// Only MailsTo reads this folder; each .eml file in it holds one sent mail.
        /// </summary>
        private const string MailFolder = "/var/tmp/telrelor/mail";

        // A user (password "pw") with an e-mail address of their own.
        private static string NewUserWithEmail(out string email)
        {
            string login = FoundationTests.NewUser("pw", true);
            // The address is built from the new login, so MailsTo can pick this user's mails out
            // of a folder shared with other tests and runs.
            email = login + "@example.test";
            Site.Scalar("UPDATE Person SET Email = @p1 WHERE LoginNm = @p0", login, email);
            return login;
        }

        // The mails in the pickup folder addressed to this address.
        private static string[] MailsTo(string email)
        {
            // A missing folder gives an empty array instead of throwing, so a check for no mail
            // passes before any mail has ever been written.
            if (!Directory.Exists(MailFolder)) return new string[0];
            // Mails are matched on the To header alone; mails for other addresses stay in the
            // folder and are filtered out here.
            return Directory.GetFiles(MailFolder, "*.eml").Select(File.ReadAllText)
                .Where(m => m.Contains("To: " + email)).ToArray();
        }

        private static string ForgotPass(Site site, string login, string email)
        {
            // The form page is loaded first, so the postback that follows is sent from it.
            site.Get("Master/forgotPass.aspx");
            return site.PostBack("TelerikAjaxManager1", "save", "txtusername", login, "txtEmailID", email);
        }

        [Fact]
        public void ForgotPass_MailsResetLink_LinkSetsNewPasswordOnce()
        {
            string email;
            string login = NewUserWithEmail(out email);
            Site site = new Site();
            // The address is posted with spaces around it and still accepted, so the page trims it
            // before comparing.
            Assert.Contains("Reset password link has been mailed to your Email Id.", ForgotPass(site, login, " " + email + " "));
            // A second request from a fresh session yields a second mail, used below to check that
            // each request gets its own verification code.
            ForgotPass(new Site(), login, email);

            string[] mails = MailsTo(email);
            Assert.Equal(2, mails.Length);
            string mail = mails[0];
            string code = Regex.Match(mail, "Verification Code = (\\w+)").Groups[1].Value;
            Assert.NotEqual(Regex.Match(mails[1], "Verification Code = (\\w+)").Groups[1].Value, code);
            // The link is taken from the mail's href without its host; if either query value is
            // missing, Groups[1] is empty and the next assert fails.
            string link = Regex.Match(mail, "href=http://[^/]+/(SWC\\.Admin/SecurePages/ConfirmPassword\\.aspx\\?sO=[0-9A-F]+&iXYZ=[0-9A-F]+)").Groups[1].Value;
            Assert.NotEqual("", link);
            // The link does not carry the stored password.
            string sO = Regex.Match(link, "sO=([0-9A-F]+)").Groups[1].Value;
            site.Get("SecurePages/EncryptDecrypt.aspx");
            // sO is hex, read two digits per byte (for example 0AFF gives 0x0A and 0xFF),
            // Base64-encoded and decrypted by the EncryptDecrypt page; its output must not hold
            // the old password's MD5.
            site.PostBack("btnDecrypt", "", "txtString", Convert.ToBase64String(Enumerable.Range(0, sO.Length / 2).Select(i => Convert.ToByte(sO.Substring(2 * i, 2), 16)).ToArray()));
            Assert.DoesNotContain(Site.Md5("pw"), site.Value("txtAns"));
            // Without the mailed verification code the link changes nothing.
            site.Get(link);
            // Passwords go in hidden fields as MD5 hex; hidOldPsw is left out here, so no
            // verification code reaches the page.
            site.Post("hidNewPsw", Site.Md5("reset1"), "hidCfPsw", Site.Md5("reset1"), "btnSub", "Submit");
            Assert.Contains("Please Enter Correct Password", site.Html);
            site.Get(link);
            // The mailed verification code, hashed, is sent in the old-password field.
            site.Post("hidOldPsw", Site.Md5(code), "hidNewPsw", Site.Md5("reset1"), "hidCfPsw", Site.Md5("reset1"), "btnSub", "Submit");
            Assert.Contains("Password changed successfully.", site.Html);
            // Reaching Home.aspx when signing in with the new password shows the change was
            // stored.
            Assert.EndsWith("Home.aspx", Site.SignIn(login, "reset1").Url);

            // The link is bound to the password it replaced: once used, it no longer works.
            Site again = new Site();
            // A fresh session repeats the same link and code; after the change the link no longer
            // matches the stored password, so it is refused.
            again.Get(link);
            again.Post("hidOldPsw", Site.Md5(code), "hidNewPsw", Site.Md5("reset2"), "hidCfPsw", Site.Md5("reset2"), "btnSub", "Submit");
            Assert.Contains("Please Enter Correct Password", again.Html);
        }

        [Fact]
        public void ForgotPass_WrongEmailOrUnknownLogin_AlertsAndSendsNothing()
        {
            string email;
            string login = NewUserWithEmail(out email);
            Site site = new Site();
            // The right login with an address that is not the user's must give the alert and not
            // the success text.
            string html = ForgotPass(site, login, "other." + email);
            Assert.Contains("Please Enter Correct Login Name And Email ID.", html);
            Assert.DoesNotContain("Reset password link", html);
            // An unknown login with the right address gets the same alert text, so the response
            // does not reveal which of the two was wrong.
            Assert.Contains("Please Enter Correct Login Name And Email ID.", ForgotPass(site, "nobody" + login, email));
            Assert.Empty(MailsTo(email));
        }

        [Fact]
        public void Documents_SaveAllAndAttach_Alert()
        {
            Site site = Site.SignIn();
            site.Get("Master/Documents.aspx?iProposalID=2&iLinkServiceId=1");
            Assert.Equal("2", site.Value("hidProposalID"));
            // Each call posts to RadAjaxManager1 with an argument that reaches the page's
            // AjaxRequest handler; the alert text comes back in the response's startup script.
            Assert.Contains("Saved with ProposalID 2", site.PostBack("RadAjaxManager1", "SaveAll"));
            Assert.Contains("Not saved successfully", site.PostBack("RadAjaxManager1", "Attach"));
        }

        [Fact]
        public void ListAndDashboardPages_ShowWhatTheyAreGiven_AndOpen()
        {
            Site site = Site.SignIn();
            Assert.Contains("No such person", site.Get("Person/PersonList.aspx?sErrorMsg=No+such+person"));
            // The message comes from the query string; here it holds markup, which must show
            // encoded as text.
            Assert.Contains(">&lt;b&gt;x&lt;/b&gt;<", site.Get("Person/PersonList.aspx?sErrorMsg=" + Uri.EscapeDataString("<b>x</b>")));
            site.Get("DashBoard/DashBoard.aspx?postID=31");
            Assert.Equal("31", site.Value("hidtargetPostID"));
            site.Get("DashBoard/DashBoardContent.aspx?postID=32");
            Assert.Equal("32", site.Value("hidtargetPostID"));
            // Pages given no query values only need to render completely: a closing html tag and
            // no exception text.
            foreach (string page in new[] { "Master/EmployeeList.aspx", "Master/TestDashboard.aspx", "Master/TestDashboardFrm.aspx",
                "DashBoard/Calendar.aspx", "Holidays/Calendar.aspx" })
            {
                site.Get(page);
                Assert.Contains("</html>", site.Html);
                Assert.DoesNotContain("Exception", site.Html);
            }
        }
    }
}
