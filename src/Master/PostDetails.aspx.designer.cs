namespace TELRELOR.Admin.Master
{
    public partial class PostDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hidLocationID;
        protected global::System.Web.UI.WebControls.HiddenField hidCurDeptID;
        protected global::System.Web.UI.WebControls.HiddenField hdnGridXML;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
    }
}
