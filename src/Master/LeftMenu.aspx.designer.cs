namespace TELRELOR.Admin.Master
{
    public partial class LeftMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainUL;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ulSidemenu;
    }
}
