namespace TELRELOR.Admin.Master
{
    public partial class OfficeLocationMapping
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.WebControls.Label IdType;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblDynamic;
        protected global::System.Web.UI.WebControls.Label lblOfficeName;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
    }
}
