namespace TELRELOR.Admin.CommonPages
{
    public partial class FilterDocs
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.HiddenField hidProposalID;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseEnums;
        protected global::System.Web.UI.WebControls.HiddenField hdnUseEnumKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidCaseTypeEnums;
        protected global::System.Web.UI.WebControls.HiddenField hidCaseTypeEnumsKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidPlotTypeEnums;
        protected global::System.Web.UI.WebControls.HiddenField hidPlotTypeEnumsKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidPlotUseEnums;
        protected global::System.Web.UI.WebControls.HiddenField hidPlotUseEnumsKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidTypeEnum;
        protected global::System.Web.UI.WebControls.HiddenField hidTypeEnumKeys;
        protected global::System.Web.UI.WebControls.HiddenField hdnSubTypeEnum;
        protected global::System.Web.UI.WebControls.HiddenField hdnSubTypeEnumKeys;
        protected global::System.Web.UI.WebControls.HiddenField hidDocType;
        protected global::System.Web.UI.WebControls.HiddenField hidDocTypeKeys;
        protected global::System.Web.UI.WebControls.HiddenField hdnMinArea;
        protected global::System.Web.UI.WebControls.HiddenField hdnMaxArea;
        protected global::System.Web.UI.WebControls.HiddenField hdnGridXML;
    }
}
