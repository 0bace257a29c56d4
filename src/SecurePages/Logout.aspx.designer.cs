namespace TELRELOR.Admin.SecurePages
{
    public partial class Logout
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hidULB;
        protected global::System.Web.UI.WebControls.HiddenField hidSName;
    }
}
