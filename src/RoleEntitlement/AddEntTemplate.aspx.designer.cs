namespace TELRELOR.Admin.RoleEntitlement
{
    public partial class AddEntTemplate
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblKey;
        protected global::System.Web.UI.WebControls.Label lblKeys;
        protected global::Telerik.Web.UI.RadSplitter RadSplitter2;
        protected global::Telerik.Web.UI.RadPane RadPane1;
        protected global::Telerik.Web.UI.RadTreeView RadTreeEntitlement;
        protected global::Telerik.Web.UI.RadTreeViewContextMenu rmNode1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::System.Web.UI.WebControls.HiddenField hidParent;
        protected global::System.Web.UI.WebControls.HiddenField hdnMenuStatus;
        protected global::System.Web.UI.WebControls.HiddenField hidItemIDs;
        protected global::System.Web.UI.WebControls.HiddenField hdnRetval;
        protected global::System.Web.UI.WebControls.HiddenField hdnNodeClick;
        protected global::System.Web.UI.WebControls.HiddenField hidAlert;
        protected global::System.Web.UI.WebControls.HiddenField hdnNodeAttr;
    }
}
