namespace TELRELOR.Admin.Master
{
    public partial class ScrutinyReports
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmprintreport;
        protected global::System.Web.UI.WebControls.Label lblPreScrutiny;
        protected global::System.Web.UI.WebControls.DropDownList ddlOldReports;
        protected global::System.Web.UI.HtmlControls.HtmlButton Button1;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Label lblBCPNO;
        protected global::System.Web.UI.WebControls.Table tabTabs;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTabs;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl dvReport;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl iFrmShowReport;
        protected global::System.Web.UI.WebControls.Literal ltrContent;
        protected global::System.Web.UI.WebControls.HiddenField hidPath;
        protected global::System.Web.UI.WebControls.HiddenField hidFlNm;
        protected global::System.Web.UI.WebControls.HiddenField hidProposalID;
        protected global::System.Web.UI.WebControls.HiddenField hidReservationID;
        protected global::System.Web.UI.WebControls.HiddenField hidDropDownSelectedValue;
    }
}
