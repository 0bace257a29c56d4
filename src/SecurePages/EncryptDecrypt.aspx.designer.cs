namespace TELRELOR.Admin.SecurePages
{
    public partial class EncryptDecrypt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtString;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAns;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnEncrypt;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDecrypt;
    }
}
