using System.Text.RegularExpressions;

namespace AutoDCR.SWC.Global
{
    // Checks on what a user types as login name and password.
    public class Security
    {
        // The text without what could close or extend an SQL literal or statement: quotes, semicolons, comment marks.
        public string sqlinjection(string sText)
        {
            if (sText == null)
                return "";
            foreach (string sToken in new string[] { "'", "\"", ";", "--", "/*", "*/" })
                sText = sText.Replace(sToken, "");
            return sText.Trim();
        }

        // A login name: 3 to 50 letters, digits, '.', '_', '-' or '@'.
        public bool UID(string sLoginNm)
        {
            return Regex.IsMatch(sLoginNm ?? "", "^[A-Za-z0-9._@-]{3,50}$");
        }

        // A password as the form sends it: the MD5 hex of the typed text, or empty where no password is asked (edit).
        public bool PWD(string sPassword)
        {
            return sPassword == "" || Regex.IsMatch(sPassword ?? "", "^[0-9A-Fa-f]{32}$");
        }
    }
}
