namespace TELRELOR.Admin.CommonPages
{
    public partial class ProposalFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Literal ltrFlow;
    }
}
