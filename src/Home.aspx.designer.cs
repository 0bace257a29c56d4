namespace TELRELOR.Admin
{
    public partial class Home
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MainUL;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgOrgHeader;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblDesign;
        protected global::System.Web.UI.WebControls.Label lblDept;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl idLichangepass;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ifrmListing;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedLeftID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidULB;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSName;
    }
}
