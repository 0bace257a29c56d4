/*
 * A page with an empty Page_Load and a static helper, ConvertToString, that maps a status of 0 to
 * Activate and any other integer to DeActivate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;

namespace TELRELOR.Admin.WFTemplate
{
    public partial class WFLst : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public static string ConvertToString(object objValue)
        {
            // Convert.ToInt32 turns null into 0, so a null status also yields Activate.
            if (Convert.ToInt32(objValue) == 0)
                return "Activate";
            else
                return "DeActivate";
        }
    }
}
