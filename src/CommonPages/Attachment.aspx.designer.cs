namespace TELRELOR.Admin.CommonPages
{
    public partial class Attachment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlLink skin_color;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::AjaxControlToolkit.AjaxFileUpload AjaxFileUpload11;

        protected global::System.Web.UI.WebControls.HiddenField hidPath;

        protected global::System.Web.UI.WebControls.HiddenField hidProposalID;

        protected global::System.Web.UI.WebControls.HiddenField hidRefID;

        protected global::System.Web.UI.WebControls.HiddenField hidRecTypeID;

        protected global::System.Web.UI.WebControls.HiddenField hidRecSubTypeID;

        protected global::System.Web.UI.WebControls.LinkButton lnkDownload;

        protected global::System.Web.UI.WebControls.LinkButton lnkRemove;

        protected global::System.Web.UI.WebControls.HiddenField hdnGridXML;

        protected global::System.Web.UI.WebControls.HiddenField hisRemove;

        protected global::System.Web.UI.WebControls.HiddenField hidRemoveIndex;

        protected global::System.Web.UI.WebControls.HiddenField hidisGetFile;

        protected global::System.Web.UI.WebControls.HiddenField hdnAttachment;
    }
}
