// Stand-in for Telerik's Telerik.Web.UI.RadTreeNodeEventHandler, written for this project.
namespace Telerik.Web.UI
{
    public delegate void RadTreeNodeEventHandler(object sender, RadTreeNodeEventArgs e);
}
