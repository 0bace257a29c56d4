namespace TELRELOR.Admin.DashBoard
{
    public partial class DashBoard
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Iframe1;
        protected global::System.Web.UI.WebControls.HiddenField hidtargetPostID;
    }
}
