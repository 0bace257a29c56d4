/*
 * Signs a user in by comparing the stored password hash with the hash the form sends, then copies
 * the person's ids into the session, both through Config.SetSession and as raw session keys. It
 * appends an Audit_Trail row whose user, date and time strings are later used by UpdateAudit_Trail
 * to find it again. The two ChangePasswordCheck overloads authenticate the request in different
 * ways, by the old hash or by the reset-link code, and then share ChangePassword, which checks the
 * confirmation and recent history before saving. The first overload and the session update in
 * ChangePassword need the PERSONID that SignIn stores.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    // Sign-in, password change and the audit trail. Passwords are kept as the MD5 hex of the text (the form sends that hash).
    public class SWCLogin
    {
        // Checks the login name and the MD5 of the password; on success fills the session and writes the audit-trail row.
        // Returns the logged status ("Successfull", or "OldSuccessfull" while the issued password is kept), "" when refused.
        public string SignIn(string sLoginNm, string sPasswordMd5)
        {
            EL.Person p = new Person().GetExpertByLoginNm(sLoginNm, -1);
            // A PersonID of 0 counts as no such user. The hash comparison ignores case, so an
            // upper-case hex hash from the form still matches.
            if (p.PersonID == 0 || !string.Equals(p.Password, sPasswordMd5, StringComparison.OrdinalIgnoreCase))
                return "";
            HttpContext ctx = HttpContext.Current;
            // PasswordChanged false means the user still has the issued password; ChangePassword
            // later lifts this status to Successfull in the session.
            string sStatus = p.PasswordChanged ? "Successfull" : "OldSuccessfull";
            object oShortName = DataAccess.Scalar("SELECT OrgShortName FROM Organisation WHERE OrgID = @p0", p.OrgId);
            object oUrl = DataAccess.Scalar("SELECT DefaultURL FROM Role WHERE RoleID = @p0", p.RoleID);
            Config.SetSession(Config.enConfigKeys.PERSONID, p.PersonID);
            Config.SetSession(Config.enConfigKeys.ORGID, p.OrgId);
            // A null OrgShortName, when there is no organisation row, falls back to the
            // application setting of the same name.
            Config.SetSession(Config.enConfigKeys.ORGSNAME, oShortName ?? Config.GetConfigAPPValue("OrgShortName"));
            Config.SetSession(Config.enConfigKeys.RoleId, p.RoleID);
            Config.SetSession(Config.enConfigKeys.DepartmentID, p.DepartmentID);
            Config.SetSession(Config.enConfigKeys.USER_CLASS_ID, p.ClassID);
            Config.SetSession(Config.enConfigKeys.OFFICE_ID, p.OfficeID);
            Config.SetSession(Config.enConfigKeys.LoginNm, p.LoginNm);
            Config.SetSession(Config.enConfigKeys.loggedStatus, sStatus);
            // An empty or missing role DefaultURL gives the dashboard page. postID is appended
            // with & when the URL already has a query, so Home.aspx?m=1 with post 7 becomes
            // Home.aspx?m=1&postID=7.
            string sUrl = string.IsNullOrEmpty(Convert.ToString(oUrl)) ? "DashBoard/DashBoard.aspx" : Convert.ToString(oUrl);
            Config.SetSession(Config.enConfigKeys.DASHBOARDURL, sUrl + (sUrl.Contains("?") ? "&" : "?") + "postID=" + p.PostID);
            // Two random GUIDs around the session id; the same value goes to a cookie, a raw
            // session key and the Reference setting.
            string sSWCAS = Guid.NewGuid().ToString() + ctx.Session.SessionID + Guid.NewGuid().ToString();
            ctx.Response.Cookies.Add(new HttpCookie("SWCAS", sSWCAS));
            ctx.Session["SWCAS"] = sSWCAS;
            Config.SetSession(Config.enConfigKeys.Reference, sSWCAS);
            // These raw keys repeat values already set through Config; note that userid holds the
            // login name, not the person id.
            ctx.Session["OrgID"] = p.OrgId;
            ctx.Session["DepartmentID"] = p.DepartmentID;
            ctx.Session["clsID"] = p.ClassID;
            ctx.Session["loggedStatus"] = sStatus;
            ctx.Session["LoginNm"] = p.LoginNm;
            ctx.Session["userid"] = p.LoginNm;
            ctx.Session["IP"] = ctx.Request.UserHostAddress;
            // Date and time are stored as culture-formatted text, and UpdateAudit_Trail matches
            // these same strings to close the row.
            ctx.Session["acess_date"] = DateTime.Now.ToShortDateString();
            ctx.Session["login_time"] = DateTime.Now.ToLongTimeString();
            ctx.Session["action"] = "Login";
            // domain_name and Computer_Name are written empty and Module_name is fixed to SWC.
            DataAccess.Execute("INSERT INTO Audit_Trail (User_id, IP, domain_name, Computer_Name, acess_date, login_time, Action_type, Module_name) " +
                "VALUES (@p0, @p1, '', '', @p2, @p3, @p4, 'SWC')", ctx.Session["userid"], ctx.Session["IP"], ctx.Session["acess_date"],
                ctx.Session["login_time"], ctx.Session["action"]);
            return sStatus;
        }

        /// <summary>
        /// Gives the lower-case hex of the MD5 of the UTF-8 bytes, always 32 characters; a null
        /// text throws in GetBytes.
        /// </summary>
        public static string MD5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }

        // Signed-in user: the old password's MD5 must be the stored one.
        public string ChangePasswordCheck(string sOldPassword, string sNewPassword, string sConfirmPassword, int iCheckprevPSWCount)
        {
            // Convert.ToInt32 of a missing session value gives 0, so without a prior SignIn the
            // lookup is for id 0.
            EL.Person p = new Person().GetExpertByID(Convert.ToInt32(Config.GetSession(Config.enConfigKeys.PERSONID)), -1);
            // An empty return means refused, which callers can tell apart from the messages that
            // ChangePassword returns.
            if (p.PersonID == 0 || !string.Equals(p.Password, sOldPassword, StringComparison.OrdinalIgnoreCase))
                return "";
            return ChangePassword(p, sNewPassword, sConfirmPassword, iCheckprevPSWCount);
        }

        // From the reset link: the login name, the link's code (the MD5 of the stored password hash followed by the MD5 of the
        // mailed verification code) and the MD5 of the verification code that the user typed. A used link no longer matches.
        public string ChangePasswordCheck(string sLoginNm, string sLinkCode, string sCodeMd5, string sNewPassword, string sConfirmPassword, int iCheckprevPSWCount)
        {
            EL.Person p = new Person().GetExpertByLoginNm(sLoginNm, -1);
            // The typed-code hash is lower-cased before hashing, so its case does not matter; a
            // null stored password is hashed as empty text.
            if (p.PersonID == 0 || !string.Equals(MD5Hex((p.Password ?? "") + sCodeMd5.ToLower()), sLinkCode, StringComparison.OrdinalIgnoreCase))
                return "";
            return ChangePassword(p, sNewPassword, sConfirmPassword, iCheckprevPSWCount);
        }

        /// <summary>
        /// Returns one of three messages; the database is written only on the success path.
        /// </summary>
        private string ChangePassword(EL.Person p, string sNewPassword, string sConfirmPassword, int iCheckprevPSWCount)
        {
            // Lower-casing first makes the stored value, the history lookup and the comparison
            // with the current password all case-insensitive. An empty new value is refused with
            // the mismatch message.
            sNewPassword = sNewPassword.ToLower();
            if (sNewPassword == "" || sNewPassword != sConfirmPassword.ToLower())
                return "New Password and Confirm Password do not match.";
            // Only the newest N-1 history rows are read, because the current password, checked
            // next, counts as one of the last N. For example, N=3 checks two history rows plus the
            // current password.
            object oUsed = DataAccess.Scalar("SELECT count(*) FROM (SELECT Password FROM PasswordHistory WHERE PersonID = @p0 " +
                "ORDER BY ChangedOn DESC, ID DESC LIMIT @p1) H WHERE lower(H.Password) = @p2", p.PersonID, iCheckprevPSWCount - 1, sNewPassword);
            if (Convert.ToInt32(oUsed) > 0 || sNewPassword == (p.Password ?? "").ToLower())
                return "New Password can not be one of the last " + iCheckprevPSWCount + " passwords.";
            // The outgoing password is pushed to history before the overwrite, so the next change
            // sees it among the recent ones.
            DataAccess.Execute("INSERT INTO PasswordHistory (PersonID, Password) VALUES (@p0, @p1)", p.PersonID, p.Password ?? "");
            DataAccess.Execute("UPDATE Person SET Password = @p1, PasswordChanged = true WHERE PersonID = @p0", p.PersonID, sNewPassword);
            // Only when the changed person is the signed-in one is OldSuccessfull lifted, in both
            // session stores; a reset for another user leaves this session alone.
            if (HttpContext.Current.Session != null && Config.GetSession(Config.enConfigKeys.PERSONID) == p.PersonID.ToString())
            {
                HttpContext.Current.Session["loggedStatus"] = "Successfull";
                Config.SetSession(Config.enConfigKeys.loggedStatus, "Successfull");
            }
            return "Password changed successfully.";
        }

        /// <summary>
        /// Closes the login row by the user id and the date and time strings that SignIn stored; if
        /// el carries different strings, no row is updated.
        /// </summary>
        public void UpdateAudit_Trail(EL.SWCLogin el)
        {
            DataAccess.Execute("UPDATE Audit_Trail SET logout_time = @p3 WHERE User_id = @p0 AND acess_date = @p1 AND login_time = @p2",
                el.User_id, el.acess_date, el.login_time, el.logout_time);
        }
    }
}
