namespace TELRELOR.Admin.Master
{
    public partial class addEmployee
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField hidPersonID;
        protected global::System.Web.UI.HtmlControls.HtmlButton SaveLoginInfo;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnBack;
        protected global::System.Web.UI.WebControls.DropDownList cboTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLastName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFirstName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMiddleName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboParentDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboParentDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboOfficeLocation;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboPost;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboConsole;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddress1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAddress2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCity;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtZip;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMobNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmail;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblLoginNm;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtUserID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtCnfPassword;
        protected global::System.Web.UI.WebControls.HiddenField hidPassword;
        protected global::System.Web.UI.WebControls.HiddenField hidCnfPassword;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    }
}
