namespace TELRELOR.Admin.DashBoard
{
    public partial class DashBoardContent
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedYear;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedDept;
        protected global::System.Web.UI.WebControls.HiddenField hidtargetPostID;
    }
}
