namespace TELRELOR.Admin.WFTemplate
{
    public partial class WFLst
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSave;
        protected global::System.Web.UI.WebControls.HiddenField hidStatus;
    }
}
