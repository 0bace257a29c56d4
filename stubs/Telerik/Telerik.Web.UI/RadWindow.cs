// Stand-in for Telerik's Telerik.Web.UI.RadWindow, written for this project. The pages only declare it; it renders nothing.
namespace Telerik.Web.UI
{
    public class RadWindow : System.Web.UI.Control
    {
    }
}
