/*
 * Serves a small GIF image that shows a three-character code, and stores the code in session so a
 * later request can compare it with what the user typed. Page_Load does all the drawing under a
 * shared lock. It picks each character with NextSecureIndex and writes the bitmap straight to the
 * response. A non-empty captchacode app setting replaces the random code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Security.Cryptography;

namespace TELRELOR.Admin.Master
{
    public partial class captcha : System.Web.UI.Page
    {
        // libgdiplus (Mono) crashes the server when two requests draw text at once: one drawing at a time.
        private static readonly object DrawLock = new object();

        //-------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            lock (DrawLock)
            try
            {
                // A 50 by 24 pixel canvas holds three characters of 13-point bold text drawn from
                // point (3,3).
                Bitmap objBMP = new Bitmap(50, 24);
                Graphics objGraphics = System.Drawing.Graphics.FromImage(objBMP);
                objGraphics.Clear(Color.Gray);
                objGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                Font objFont = new Font("Blue", 13, FontStyle.Bold);

                string randomStr = "";
                string[] codeChars;
                codeChars = new string[] { "0", "1", "2", "3", "4", "5", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "6", "7", "8", "9", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N" };
                // Form random Number
                int x;
                for (x = 0; x < 3; x++)
                {
                    // NextSecureIndex(36) only reaches the first 36 entries of codeChars, which
                    // are the digits 0 to 9, a to n, and O to Z.
                    int i = NextSecureIndex(36);
                    randomStr += (codeChars[i]);
                }
                // A configured non-empty captchacode fixes the code for every request in lower
                // case, so "AB1" gives "ab1".
                if (AutoDCR.SWC.Global.Config.GetConfigAPPValue("captchacode") != null)
                {
                    if (AutoDCR.SWC.Global.Config.GetConfigAPPValue("captchacode").ToLower() != "")
                    {
                        randomStr = AutoDCR.SWC.Global.Config.GetConfigAPPValue("captchacode").ToLower();
                    }
                }


                // The same code is stored under the name "captchacode" both through the Config
                // helper and directly in Session.
                AutoDCR.SWC.Global.Config.SetSession("captchacode", randomStr);
                Session.Add("captchacode", randomStr);
                objGraphics.DrawString(randomStr, objFont, Brushes.White, 3, 3);

                Response.ContentType = "image/GIF";
                objBMP.Save(Response.OutputStream, System.Drawing.Imaging.ImageFormat.Gif);

                objFont.Dispose();
                objGraphics.Dispose();
                objBMP.Dispose();
            }
            catch (Exception ex)
            {
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "SWC.Admin", "captcha", "Page_Load", ex.Message);
            }

        }

        private static int NextSecureIndex(int maxExclusive)
        {
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // Four random bytes form an unsigned int that is reduced modulo maxExclusive, giving 0
            // to maxExclusive-1; for example, 4000000001 % 36 gives 5.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxExclusive);
        }

        private void Page_Init(object sender, System.EventArgs e)
        {
            // Ties view state to this session, so view state posted back under a different session
            // fails validation.
            this.ViewStateUserKey = Session.SessionID;
        }
    }

}
