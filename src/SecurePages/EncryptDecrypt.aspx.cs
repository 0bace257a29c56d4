/*
 * Two buttons pass the text in txtString to EncryptDecrypt.Encrypt or Decrypt and put the result
 * in txtAns. Errors are swallowed, leaving txtAns empty.
 */
using System;
using System.Web.UI;

namespace TELRELOR.Admin.SecurePages
{
    public partial class EncryptDecrypt : Page
    {
        #region PAGE EVENTS

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnEncrypt_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing first means a failing call leaves an empty answer rather than the
                // previous result.
                txtAns.Value = "";
                txtAns.Value = AutoDCR.SWC.Global.EncryptDecrypt.Encrypt(txtString.Value);
            }
            catch
            {
                
            }
        }

        protected void btnDecrypt_Click(object sender, EventArgs e)
        {
            try
            {
                txtAns.Value = "";
                txtAns.Value = AutoDCR.SWC.Global.EncryptDecrypt.Decrypt(txtString.Value);
                // The input is cleared only after a successful decrypt.
                txtString.Value = "";
            }
            catch
            {
                
            }
        }
        #endregion
    }
}
