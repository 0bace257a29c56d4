namespace TELRELOR.Admin.Department
{
    public partial class Department
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnReset;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCodeNo;
        protected global::System.Web.UI.WebControls.Label lblCodeNoCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDepartmentName;
        protected global::System.Web.UI.WebControls.Label lblDeptNameCount;
        protected global::System.Web.UI.WebControls.DropDownList cboDepartmentType;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnActivate;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnDeActivate;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedDeptID;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    }
}
