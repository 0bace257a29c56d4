namespace TELRELOR.Admin.Master
{
    public partial class WardMapping
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSave;
        protected global::System.Web.UI.WebControls.HiddenField hidDeptID;
        protected global::System.Web.UI.WebControls.HiddenField hidWardType;
        protected global::System.Web.UI.WebControls.HiddenField hidPostID;
        protected global::System.Web.UI.WebControls.HiddenField hidOrgId;
        protected global::System.Web.UI.WebControls.HiddenField hdnWrdData;
        protected global::System.Web.UI.WebControls.HiddenField hidDesigId;
        protected global::System.Web.UI.WebControls.LinkButton saveWard;
    }
}
