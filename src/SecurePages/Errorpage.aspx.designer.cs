namespace TELRELOR.Admin.SecurePages
{
    public partial class Errorpage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
