namespace TELRELOR.Admin.CommonPages
{
    public partial class ApplyForNOC
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgSave;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgSendToNOC;
        protected global::System.Web.UI.HtmlControls.HtmlImage Button2;
        protected global::Telerik.WebControls.RadAjaxManager RadAjaxManager2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Literal htmlDocLit;
        protected global::System.Web.UI.WebControls.HiddenField hidNOCcaunt;
        protected global::System.Web.UI.WebControls.HiddenField hidMsgId;
        protected global::System.Web.UI.WebControls.HiddenField HiProposalID;
        protected global::System.Web.UI.WebControls.HiddenField hidiSubCategory;
        protected global::System.Web.UI.WebControls.HiddenField hidAuthorityId;
        protected global::System.Web.UI.WebControls.HiddenField hidiVal;
        protected global::System.Web.UI.WebControls.HiddenField hidStatus;
    }
}
