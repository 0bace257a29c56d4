// Stand-in for Telerik's Telerik.Web.UI.RadTextBox, written for this project. A text box; the pages use Text.
namespace Telerik.Web.UI
{
    public class RadTextBox : System.Web.UI.WebControls.TextBox
    {
    }
}
