/*
 * Encrypts text to hex and back through EncryptDecrypt, and sends HTML notification mail. The mail
 * path builds a MailMessage from the caller's values, then copies the pickup-folder delivery and a
 * default sender from the smtp section before sending.
 */
using System;
using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using AutoDCR.SWC.Global;

namespace BPAMS.Common
{
    public class fnCommon
    {
        // Encrypted text as hex, so that it travels in a URL as it is.
        public static string EnryptString(string text)
        {
            // BitConverter.ToString gives "0A-FF"; dropping the dashes leaves "0AFF", the form
            // DecryptString reads back.
            return BitConverter.ToString(EncryptDecrypt.EncryptBytes(text)).Replace("-", "");
        }

        public static string DecryptString(string text)
        {
            // Two hex characters make one byte, e.g. "0AFF" gives {0x0A, 0xFF}; an odd last
            // character is dropped by the halving, and a non-hex pair makes Convert.ToByte throw.
            byte[] data = new byte[text.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
            return EncryptDecrypt.DecryptBytes(data);
        }

        // Sends an HTML mail through the SmtpClient that Web.config sets (system.net/mailSettings).
        public void SentNotification(string sFrom, string sFromName, string sTo, string sSubject, string sBody, int iPriority,
            string sCc, string sBcc, string sAttachment, int iMsgID)
        {
            MailMessage mail = new MailMessage();
            if (sFrom != "")
                mail.From = new MailAddress(sFrom, sFromName);
            // sTo is required: an empty text makes Add throw, while a comma-separated list adds
            // each address.
            mail.To.Add(sTo);
            if (sCc != "")
                mail.CC.Add(sCc);
            if (sBcc != "")
                mail.Bcc.Add(sBcc);
            mail.Subject = sSubject;
            mail.Body = sBody;
            mail.IsBodyHtml = true;
            // Only 2 means High; any other number, e.g. 1 or 3, sends Normal.
            mail.Priority = iPriority == 2 ? MailPriority.High : MailPriority.Normal;
            if (sAttachment != "")
                mail.Attachments.Add(new Attachment(sAttachment));
            using (SmtpClient smtp = new SmtpClient())
            {
                // Mono's SmtpClient reads only the network settings from the config: the delivery method and pickup folder are set here.
                SmtpSection cfg = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                if (cfg != null && cfg.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    smtp.DeliveryMethod = cfg.DeliveryMethod;
                    smtp.PickupDirectoryLocation = cfg.SpecifiedPickupDirectory.PickupDirectoryLocation;
                }
                // The configured sender fills in only when the caller passed an empty sFrom.
                if (mail.From == null && cfg != null && !string.IsNullOrEmpty(cfg.From))
                    mail.From = new MailAddress(cfg.From);
                smtp.Send(mail);
            }
        }
    }
}
