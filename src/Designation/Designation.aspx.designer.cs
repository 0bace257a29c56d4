namespace TELRELOR.Admin.Designation
{
    public partial class Designation
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlButton Button1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboParentDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboParentDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtDesignationName;
        protected global::System.Web.UI.WebControls.Label lblDesignationNameCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtShortName;
        protected global::System.Web.UI.WebControls.Label lblShortNameCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSystemCode;
        protected global::System.Web.UI.HtmlControls.HtmlButton Activate;
        protected global::System.Web.UI.HtmlControls.HtmlButton Deactivate;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedDeptID;
        protected global::System.Web.UI.WebControls.HiddenField HiddenFieldParentID;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    }
}
