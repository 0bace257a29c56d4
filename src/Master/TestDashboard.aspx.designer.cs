namespace TELRELOR.Admin.Master
{
    public partial class TestDashboard
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Iframe1;
    }
}
