namespace TELRELOR.Admin.Holidays
{
    public partial class Calendar
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div1;
        protected global::System.Web.UI.WebControls.Label lblDescription;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label lblRepeat;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divscheduler;
        protected global::Telerik.Web.UI.RadSchedulerRecurrenceEditor radrec;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager2;
        protected global::Telerik.Web.UI.RadWindow RadWindow1;
        protected global::System.Web.UI.WebControls.Label lblasterisk;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::Telerik.Web.UI.RadDatePicker RadDtpStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnAdd;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCancel;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadWindow UserListDialog;
        protected global::Telerik.Web.UI.RadWindow RadWindow2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLoading;
        protected global::System.Web.UI.WebControls.HiddenField hdnKPStatus;
        protected global::System.Web.UI.WebControls.HiddenField hdnRetValue;
    }
}
