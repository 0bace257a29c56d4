namespace TELRELOR.Admin.RoleEntitlement
{
    public partial class EntMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
