// Stand-in for the handler type of Telerik's Telerik.Web.UI.RadAjaxManager.AjaxRequest event, written for this project.
namespace Telerik.Web.UI
{
    public delegate void AjaxRequestEventHandler(object sender, AjaxRequestEventArgs e);
}
