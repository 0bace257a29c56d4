using System;
using System.Configuration;
using System.Web;
using System.Web.UI;

namespace AutoDCR.SWC.Global
{
    public static class Config
    {
        // Names that stand for one value share one number, so a page reads the same stored value whichever name it uses.
        public enum enConfigKeys
        {
            PERSONID = 1, PERSON_ID = 1, wLoginPersonID = 1, LoginID = 1, UserId = 1,
            ORGID = 2, OrgId = 2, Org_WORK_ID = 2, iOrganisation = 2, DomainName = 2,
            ORGSNAME = 3, ULBKey = 3,
            RoleId = 4,
            DepartmentID = 5,
            USER_CLASS_ID = 6, UserClassID = 6, wLoginClassID = 6,
            OFFICE_ID = 7, LoginOfficeID = 7, UserOfficeID = 7, wLoginOffice = 7,
            Reference = 8,
            LoginNm = 9,
            loggedStatus = 10,
            DASHBOARDURL = 11
        }

        private static string SessionName(enConfigKeys key)
        {
            return "CFG" + (int)key;
        }

        public static string GetSession(enConfigKeys key)
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx == null || ctx.Session == null || ctx.Session[SessionName(key)] == null)
                return null;
            return ctx.Session[SessionName(key)].ToString();
        }

        public static void SetSession(enConfigKeys key, object value)
        {
            HttpContext.Current.Session[SessionName(key)] = Convert.ToString(value);
        }

        public static void SetSession(string key, string value)
        {
            HttpContext.Current.Session[key] = value;
        }

        // Session values that hold before anyone signs in.
        public static void Initialize()
        {
            if (GetSession(enConfigKeys.ORGSNAME) == null)
                SetSession(enConfigKeys.ORGSNAME, GetConfigAPPValue("OrgShortName"));
        }

        public static void SetApplicationVariables()
        {
            HttpContext.Current.Application["OrgShortName"] = GetConfigAPPValue("OrgShortName");
        }

        public static void KillSession(string sessionId)
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx != null && ctx.Session != null && ctx.Session.SessionID == sessionId)
                ctx.Session.RemoveAll();
        }

        public static string GetConfigAPPValue(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        public static string GetConfigValue(string key)
        {
            return GetConfigAPPValue(key);
        }

        public static void disp_alert(string msg, Page page)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert",
                "alert(" + System.Web.HttpUtility.JavaScriptStringEncode(msg, true) + ");", true);
        }

        // Folder of the organisations' configuration files (LeftMenuAdmin.xml ... under <folder>/<OrgID>/).
        public static string ORGConfigPhysicalPath()
        {
            return HttpContext.Current.Server.MapPath("~/" + GetConfigAPPValue("ORGConfigPath"));
        }

        // The organisation's own configuration folder (DocumentConfigList.xml ...).
        public static string ORGPath()
        {
            return ORGConfigPhysicalPath() + "/" + GetSession(enConfigKeys.ORGID) + "/";
        }

        // The Cfg element that every TreeGrid XML of the web service carries, as its own GetTGKey makes it.
        public static System.Xml.XmlElement GetTGKey(System.Xml.XmlDocument xmlDocument)
        {
            System.Xml.XmlElement ele = xmlDocument.CreateElement("Cfg");
            ele.SetAttribute("Code", "STGESOETKLDBQC");
            return ele;
        }

        // The upload folder (Web.config "UploadFolder", under the site), with a trailing separator: uploads go to its TempFiles.
        public static string UploadedFilePhysicalPath()
        {
            return HttpContext.Current.Server.MapPath("~/" + GetConfigAPPValue("UploadFolder")).TrimEnd('/', '\\') + "/";
        }

        // The upload folder's URL, with a trailing "/"; bFullPath gives it with the server's scheme and host.
        public static string UploadedFilePath(bool bFullPath)
        {
            string sPath = VirtualPathUtility.ToAbsolute("~/" + GetConfigAPPValue("UploadFolder").Trim('/') + "/");
            return bFullPath ? ServerPath() + sPath : sPath;
        }

        // The site's image folder, with a trailing "/".
        public static string ImagePath()
        {
            return VirtualPathUtility.ToAbsolute("~/Images/");
        }

        // A stored date as the pages show it; "" when there is none.
        public static string convertdate(string sDate)
        {
            DateTime dt;
            if (string.IsNullOrEmpty(sDate) || !DateTime.TryParse(sDate, out dt))
                return "";
            return dt.ToString("dd-MMM-yyyy hh:mm tt");
        }

        public static string ServerPath()
        {
            Uri url = HttpContext.Current.Request.Url;
            return url.Scheme + "://" + url.Authority;
        }
    }
}
