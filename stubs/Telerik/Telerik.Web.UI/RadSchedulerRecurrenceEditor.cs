// Stand-in for Telerik's Telerik.Web.UI.RadSchedulerRecurrenceEditor, written for this project. The pages only declare it; it renders nothing.
namespace Telerik.Web.UI
{
    public class RadSchedulerRecurrenceEditor : System.Web.UI.Control
    {
    }
}
