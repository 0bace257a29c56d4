namespace TELRELOR.Admin.Master
{
    public partial class forgotPass
    {
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::System.Web.UI.WebControls.Label Lblmsssage;
        protected global::System.Web.UI.WebControls.Label lblUser;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblname;
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        protected global::System.Web.UI.WebControls.Label lblemail;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Label3;
        protected global::System.Web.UI.WebControls.TextBox txtEmailID;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnSubmit;
        protected global::Telerik.Web.UI.RadAjaxManager TelerikAjaxManager1;
    }
}
