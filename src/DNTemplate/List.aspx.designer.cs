namespace TELRELOR.Admin.DNTemplate
{
    public partial class DNList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadTreeView RadTreeACL;
        protected global::System.Web.UI.WebControls.HiddenField txthid;
        protected global::System.Web.UI.WebControls.HiddenField HidID;
        protected global::System.Web.UI.WebControls.HiddenField hidStatus;
        protected global::System.Web.UI.WebControls.HiddenField hidDocTypeId;
        protected global::System.Web.UI.WebControls.HiddenField hidDocName;
        protected global::System.Web.UI.WebControls.HiddenField hidDocStatus;
        protected global::System.Web.UI.WebControls.HiddenField hidParent;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLoading;
    }
}
