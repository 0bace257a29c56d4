namespace TELRELOR.Admin.Master
{
    public partial class TestDashboardFrm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedYear;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedDept;
    }
}
