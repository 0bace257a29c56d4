// Stand-in for the handler type of Telerik's Telerik.WebControls.RadAjaxManager.AjaxRequest event, written for this project.
namespace Telerik.WebControls
{
    public delegate void AjaxRequestEventHandler(object sender, AjaxRequestEventArgs e);
}
