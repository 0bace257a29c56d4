namespace TELRELOR.Admin.Master
{
    public partial class postOffice
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblError;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboOfficeCategory;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboOffice;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboDesignation;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadWindow UserListDialog;
        protected global::System.Web.UI.WebControls.HiddenField hdnGridXML;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseEnums;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseEnumKeys;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseOfficeEnums;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseOfficeEnumKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidIDToDel;
        protected global::System.Web.UI.WebControls.HiddenField hidDeptID;
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    }
}
