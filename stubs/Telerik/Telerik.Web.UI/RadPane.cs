// Stand-in for Telerik's Telerik.Web.UI.RadPane, written for this project. The pages only declare it; a plain container rendered as a <div>.
namespace Telerik.Web.UI
{
    public class RadPane : System.Web.UI.WebControls.Panel
    {
    }
}
