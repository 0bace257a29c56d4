// Stand-in for Telerik's Telerik.WebControls.RadAjaxManager, written for this project.
// The client's ajaxRequest(arg) posts back with __EVENTTARGET = UniqueID and __EVENTARGUMENT = arg; that raises AjaxRequest.
// ResponseScripts and Alert (inherited) are emitted as one startup script.
namespace Telerik.WebControls
{
    public class RadAjaxManager : Telerik.WebControls.RadAjaxUtils.RadAJAXControl
    {
        public event AjaxRequestEventHandler AjaxRequest;

        protected override void RaiseAjaxRequest(string argument)
        {
            if (AjaxRequest != null)
                AjaxRequest(this, new AjaxRequestEventArgs(argument));
        }
    }
}
