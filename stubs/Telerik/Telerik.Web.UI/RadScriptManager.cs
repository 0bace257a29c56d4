// Stand-in for Telerik's Telerik.Web.UI.RadScriptManager, written for this project. The pages only declare it; it is the framework's ScriptManager.
namespace Telerik.Web.UI
{
    public class RadScriptManager : System.Web.UI.ScriptManager
    {
    }
}
