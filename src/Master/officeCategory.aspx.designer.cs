namespace TELRELOR.Admin.Master
{
    public partial class officeCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.WebControls.Label IdCatInfo;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnReset;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCategoryName;
        protected global::System.Web.UI.WebControls.Label lblCategoryNameCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtShortName;
        protected global::System.Web.UI.WebControls.Label lblShortNameCount;
        protected global::System.Web.UI.WebControls.Label IdDep;
        protected global::System.Web.UI.WebControls.DropDownList cboParentDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboParentCategory;
        protected global::System.Web.UI.WebControls.Label IdDescription;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtDescription;
        protected global::System.Web.UI.WebControls.Label lblMappingAttribute;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox chkMappingAttribute;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnActivate;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDeactivate;
        protected global::System.Web.UI.WebControls.Label lblCalterodyList;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedID;
        protected global::System.Web.UI.WebControls.HiddenField hidCategoryType;
        protected global::System.Web.UI.WebControls.HiddenField hidParentCategory;
        protected global::System.Web.UI.WebControls.HiddenField hidParentCatType;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    }
}
