namespace TELRELOR.Admin.DNTemplate
{
    public partial class CpyFormat
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDocId;
        protected global::System.Web.UI.WebControls.DropDownList cboDocument;
        protected global::System.Web.UI.WebControls.Label LblFormat;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnCopy;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadWindow UserListDialog;
    }
}
