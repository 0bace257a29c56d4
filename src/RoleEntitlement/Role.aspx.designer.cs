namespace TELRELOR.Admin.RoleEntitlement
{
    public partial class Role
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSaveRole;
        protected global::System.Web.UI.HtmlControls.HtmlButton Button1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRoleName;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedRoleID;
        protected global::System.Web.UI.WebControls.HiddenField hidOrgID;
    }
}
