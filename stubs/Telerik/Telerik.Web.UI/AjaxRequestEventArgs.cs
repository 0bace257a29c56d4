// Stand-in for Telerik's Telerik.Web.UI.AjaxRequestEventArgs, written for this project: the argument given to the client's ajaxRequest(arg).
using System;

namespace Telerik.Web.UI
{
    public class AjaxRequestEventArgs : EventArgs
    {
        public AjaxRequestEventArgs(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; private set; }
    }
}
