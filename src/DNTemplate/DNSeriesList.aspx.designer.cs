namespace TELRELOR.Admin.DNTemplate
{
    public partial class DNSeriesList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDocName;
        protected global::Telerik.Web.UI.RadTextBox radSeparator;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboStatus;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSelectedAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDelete;
        protected global::Telerik.Web.UI.RadTreeView rtvConfigList;
        protected global::Telerik.Web.UI.RadNumericTextBox radStartWith;
        protected global::Telerik.Web.UI.RadTextBox radDigits;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlFinYearFormat;
        protected global::System.Web.UI.HtmlControls.HtmlSelect ddlCalYearFormat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLoading;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadWindow UserListDialog;
        protected global::Telerik.Web.UI.RadTextBox hidText;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnGridXML;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedIds;
        protected global::System.Web.UI.WebControls.HiddenField hdnKPStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDocId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDocNmConfigID;
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    }
}
