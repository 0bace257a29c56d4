// Stand-in for Telerik's Telerik.Web.UI.RadAjaxLoadingPanel, written for this project. The pages only declare it; it renders nothing (nor its content).
namespace Telerik.Web.UI
{
    public class RadAjaxLoadingPanel : System.Web.UI.Control
    {
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
        }
    }
}
