/*
 * Code-behind with an empty Page_Load, so the page runs no server-side logic on load or on
 * postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;
using System.Web.Services;


namespace TELRELOR.Admin.Master
{
    public partial class TestDashboardFrm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
