namespace TELRELOR.Admin.WFTemplate
{
    public partial class Rules
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmFilter;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdCondiName;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList DrpField;
        protected global::System.Web.UI.WebControls.DropDownList DrpOperator;
        protected global::Telerik.Web.UI.RadNumericTextBox TxtCrit;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.ListBox LstCritAns;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnAddCondition;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadWindow AddPopupRadWindow;
        protected global::System.Web.UI.WebControls.HiddenField hdnKPStatus;
        protected global::System.Web.UI.WebControls.HiddenField hidRuleId;
        protected global::System.Web.UI.WebControls.HiddenField hidStepNo;
        protected global::System.Web.UI.WebControls.HiddenField hfConditions;
    }
}
