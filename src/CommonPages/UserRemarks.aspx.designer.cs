namespace TELRELOR.Admin.CommonPages
{
    public partial class UserRemarks
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmUserRemarks;
        protected global::System.Web.UI.WebControls.HiddenField hidMsgID;
        protected global::System.Web.UI.WebControls.HiddenField hidPageHeader;
        protected global::System.Web.UI.WebControls.HiddenField hidUserRemarks;
        protected global::System.Web.UI.WebControls.HiddenField hidLoadCount;
    }
}
