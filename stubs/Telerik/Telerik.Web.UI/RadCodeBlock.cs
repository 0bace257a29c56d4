// Stand-in for Telerik's Telerik.Web.UI.RadCodeBlock, written for this project. A plain container: its content (markup and <%= %> blocks) renders as is.
namespace Telerik.Web.UI
{
    public class RadCodeBlock : System.Web.UI.Control
    {
    }
}
