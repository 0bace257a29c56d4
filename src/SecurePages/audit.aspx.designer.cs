namespace TELRELOR.Admin.SecurePages
{
    public partial class audit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
