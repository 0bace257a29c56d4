// Stand-in for Telerik's Telerik.Web.UI.RadDatePicker, written for this project. The pages only declare it; a text box for the date.
namespace Telerik.Web.UI
{
    public class RadDatePicker : System.Web.UI.WebControls.TextBox
    {
    }
}
