namespace TELRELOR.Admin.CommonPages
{
    public partial class flowPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.HiddenField hfWidthScreen;

        protected global::System.Web.UI.WebControls.Label lblTotalTime;

        protected global::System.Web.UI.WebControls.Literal litHTML;
    }
}
