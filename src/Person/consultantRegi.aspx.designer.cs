namespace TELRELOR.Admin.Person
{
    public partial class consultantRegi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm consultForm;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLastName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFirstName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMiddleName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtQualification;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtRegistrationNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmailId;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMobile;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHomePhone;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFax;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAreaAddress;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboCountry;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboState;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboCity;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtZip;
        protected global::System.Web.UI.HtmlControls.HtmlSelect IDProofType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtAadhaarNo;
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboSecureQuestion;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSecAnswer;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSecCode;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgCaptcha;
        protected global::System.Web.UI.WebControls.ImageButton imgButton;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
    }
}
