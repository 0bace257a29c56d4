// Stand-in for Telerik's Telerik.Web.UI.TreeNodeExpandMode, written for this project.
// ClientSide: the node's children are rendered with it. ServerSide: a +/- link posts back and raises NodeExpand / NodeCollapse.
namespace Telerik.Web.UI
{
    public enum TreeNodeExpandMode
    {
        ClientSide,
        ServerSide
    }
}
