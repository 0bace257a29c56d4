namespace TELRELOR.Admin.Person
{
    public partial class personInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblInitials;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFirstname;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDepartment;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDesignation;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblRegistration;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblQualification;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblEmail;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmailId;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMobile;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMobile;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblPhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHomePhone;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblFax;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFax;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAreaAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAreaAddress;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCity1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCity1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblState;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtState;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCountry1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtCountry1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblZip;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtZip;
        protected global::System.Web.UI.WebControls.HiddenField hidIsEdit;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
    }
}
