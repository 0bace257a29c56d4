namespace TELRELOR.Admin.CommonPages
{
    public partial class ViewDrawings
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlLink skin_color;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal ltrDocuments;
        protected global::System.Web.UI.WebControls.HiddenField hidAttachment;
        protected global::System.Web.UI.WebControls.HiddenField hidErrMsg;
        protected global::System.Web.UI.WebControls.HiddenField hidDocRemarkIDs;
        protected global::System.Web.UI.WebControls.LinkButton lnkAttach;
    }
}
