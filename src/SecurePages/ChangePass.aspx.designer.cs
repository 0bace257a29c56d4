namespace TELRELOR.Admin.SecurePages
{
    public partial class ChangePass
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtOldPSW;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtNwPSW;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtCfPSW;
        protected global::System.Web.UI.WebControls.Button btnSub;
        protected global::System.Web.UI.HtmlControls.HtmlButton btnClr;
        protected global::System.Web.UI.HtmlControls.HtmlButton bntlogout;
        protected global::System.Web.UI.WebControls.HiddenField hidOldPsw;
        protected global::System.Web.UI.WebControls.HiddenField hidNewPsw;
        protected global::System.Web.UI.WebControls.HiddenField hidCfPsw;
    }
}
