/*
 * Acts as a scripted browser: every request shares one cookie jar, and Send records the final URL
 * and body of each response in Url and Html. Post builds the next request from that recorded page,
 * taking its hidden fields and form action, so a page must be fetched before it is posted.
 * PostBack and SignInAs chain onto Post, and Scalar reads the database directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace TELRELOR.Admin.Tests
{
    // Drives the started site over HTTP as a browser would: a cookie jar, and postbacks that carry the page's hidden fields.
    public class Site
    {
        /// <summary>
        /// A value from the environment needs a trailing slash, because paths are appended to it
        /// without one.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        public static readonly string Db = Environment.GetEnvironmentVariable("TELRELOR_DB") ?? "Host=127.0.0.1;Database=telrelor;Username=telrelor;Password=telrelor";
        /// <summary>
        /// One jar per instance, so the session cookie set at sign-in travels with later calls;
        /// separate Site instances are separate sessions.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        public string Url;
        public string Html;

        public string Get(string path)
        {
            return Send((HttpWebRequest)WebRequest.Create(BaseUrl + path), null);
        }

        /// <summary>
        /// Bypasses Send: Url and Html stay as they were, and an error status throws a WebException
        /// instead of being read.
        /// </summary>
        public byte[] GetBytes(string path, out string contentType)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(BaseUrl + path);
            req.CookieContainer = Cookies;
            using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
            using (MemoryStream ms = new MemoryStream())
            {
                contentType = res.ContentType;
                res.GetResponseStream().CopyTo(ms);
                return ms.ToArray();
            }
        }

        // Posts the form of the last page fetched: its hidden fields, then the given fields on top.
        public string Post(params string[] nameValues)
        {
            // Given pairs override the page's hidden fields; pairs are read two at a time, so an
            // odd count throws on the missing value.
            Dictionary<string, string> fields = HiddenFields(Html);
            for (int i = 0; i < nameValues.Length; i += 2)
                fields[nameValues[i]] = nameValues[i + 1];
            // First form only; with no match the group is empty and the target resolves to the
            // current Url.
            string action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
            // The action may be entity-encoded and relative, so it is decoded and resolved against
            // the page's final URL.
            Uri target = new Uri(new Uri(Url), WebUtility.HtmlDecode(action));
            return PostTo(target.ToString(), fields);
        }

        // A postback raised by a control, as __doPostBack(target, argument) does.
        public string PostBack(string target, string argument, params string[] nameValues)
        {
            return Post(new[] { "__EVENTTARGET", target, "__EVENTARGUMENT", argument }.Concat(nameValues).ToArray());
        }

        public string PostTo(string url, Dictionary<string, string> fields)
        {
            // Full URLs pass through; other strings are taken as paths under BaseUrl.
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url.StartsWith("http") ? url : BaseUrl + url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
            return Send(req, body);
        }

        private string Send(HttpWebRequest req, byte[] body)
        {
            req.CookieContainer = Cookies;
            req.AllowAutoRedirect = true;
            req.Timeout = 120000;
            if (body != null)
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
            HttpWebResponse res;
            // Error statuses such as 500 still carry a page, which is read into Html for
            // assertions; failures with no response propagate.
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { res = (HttpWebResponse)ex.Response; }
            using (res)
            using (StreamReader r = new StreamReader(res.GetResponseStream()))
            {
                Url = res.ResponseUri.ToString();
                Html = r.ReadToEnd();
                return Html;
            }
        }

        public static Dictionary<string, string> HiddenFields(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // Only tags containing type="hidden" in double quotes count; a repeated name keeps its
            // last value, and a missing value becomes an empty string.
            foreach (Match m in Regex.Matches(html, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string tag = m.Value;
                if (!Regex.IsMatch(tag, "type=\"hidden\"", RegexOptions.IgnoreCase)) continue;
                string name = Attr(tag, "name");
                if (name != null) fields[name] = Attr(tag, "value") ?? "";
            }
            return fields;
        }

        public static string Attr(string tag, string name)
        {
            // The leading whitespace keeps, for example, data-name from matching name; the
            // captured value is entity-decoded.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        // The value of the input with this id in the last page.
        public string Value(string id)
        {
            // Null when no input has this id, an empty string when it has no value attribute.
            Match m = Regex.Match(Html, "<input[^>]*id=\"" + id + "\"[^>]*>", RegexOptions.IgnoreCase);
            return m.Success ? Attr(m.Value, "value") ?? "" : null;
        }

        public static string Md5(string text)
        {
            // Lowercase hex without dashes; SignInAs posts this as hidPassword rather than the
            // password itself.
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLower();
        }

        // Signs in through Login.aspx; the test run fixes the captcha code to "test".
        public static Site SignIn(string login = "admin", string password = "admin")
        {
            Site site = new Site();
            site.SignInAs(login, password, "test");
            return site;
        }

        public string SignInAs(string login, string password, string captcha)
        {
            // The captcha page is requested first on this session, then the login page supplies
            // the hidden fields that Post needs.
            Get("Master/captcha.aspx");
            Get("Login.aspx");
            return Post("txtLoginNm", login, "hidPassword", Md5(password), "txtCaptcha", captcha, "btnLogin", "Sign in");
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(Db))
            {
                con.Open();
                // Values bind to @p0, @p1 and so on by position; each call opens its own
                // connection and returns the first column of the first row.
                NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
