namespace TELRELOR.Admin.Master
{
    public partial class captcha
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
