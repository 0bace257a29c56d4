// Stand-in for Telerik's Telerik.Web.UI.RadTreeViewContextMenu, written for this project. The pages only declare it; it renders nothing.
namespace Telerik.Web.UI
{
    public class RadTreeViewContextMenu : System.Web.UI.Control
    {
    }
}
