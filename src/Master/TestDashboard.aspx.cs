/*
 * Page class with an empty Page_Load; this code-behind does no work of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace TELRELOR.Admin.Master
{
    public partial class TestDashboard : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
