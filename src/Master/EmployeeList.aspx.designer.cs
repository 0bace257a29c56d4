namespace TELRELOR.Admin.Master
{
    public partial class EmployeeList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
