using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TELRELOR.Admin.SecurePages
{
    public partial class Errorpage : System.Web.UI.Page
    {
        #region Class methods Members
        //-------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        //-------------------------------------------------
        #endregion Class methods Members
    }
}
