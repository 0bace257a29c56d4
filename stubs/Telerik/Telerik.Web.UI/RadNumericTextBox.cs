// Stand-in for Telerik's Telerik.Web.UI.RadNumericTextBox, written for this project. A text box; the pages use Text and Enabled.
namespace Telerik.Web.UI
{
    public class RadNumericTextBox : System.Web.UI.WebControls.TextBox
    {
    }
}
