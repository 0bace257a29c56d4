namespace TELRELOR.Admin.Master
{
    public partial class Documents
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hdnGridXML;
        protected global::System.Web.UI.WebControls.HiddenField hidProposalID;
        protected global::System.Web.UI.WebControls.HiddenField hidLinkServiceId;
        protected global::System.Web.UI.WebControls.HiddenField hidSelectedLID;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager1;
    }
}
