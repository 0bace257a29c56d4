namespace RALNETEC.Syvalio.PRIRIVIA.Master {
    
    
    public partial class Profile {
        
        /// <summary>
        /// defaultForm control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm defaultForm;
        
        /// <summary>
        /// cboTitle control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboTitle;
        
        /// <summary>
        /// txtLastName control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLastName;
        
        /// <summary>
        /// txtFirstName control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFirstName;
        
        /// <summary>
        /// txtMiddleName control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMiddleName;
        
        /// <summary>
        /// lblUsername control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblUsername;
        
        /// <summary>
        /// txtEmailId control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtEmailId;
        
        /// <summary>
        /// txtMobile control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtMobile;
        
        /// <summary>
        /// txtHomePhone control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHomePhone;
        
        /// <summary>
        /// txtFax control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFax;
        
        /// <summary>
        /// txtLine1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLine1;
        
        /// <summary>
        /// txtLine2 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLine2;
        
        /// <summary>
        /// cboState control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboState;
        
        /// <summary>
        /// cboCountry control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboCountry;
        
        /// <summary>
        /// cboCity control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlSelect cboCity;
        
        /// <summary>
        /// txtZip control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtZip;
        
        /// <summary>
        /// RadAjaxManager1 control.
        /// </summary>
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
    }
}
