// Stand-in for Telerik's Telerik.Web.UI.RadSplitBar, written for this project. The pages only declare it; it renders nothing.
namespace Telerik.Web.UI
{
    public class RadSplitBar : System.Web.UI.Control
    {
    }
}
