// Stand-in for Telerik's Telerik.Web.UI.RadWindowManager, written for this project.
// Renders nothing itself; it makes the client function radalert(text, w, h, title, cb, img) exist (see RadAlertScript).
// RadWindow controls may be placed inside it as child controls.
using System;
using System.Web.UI;

namespace Telerik.Web.UI
{
    public class RadWindowManager : Control
    {
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            RadAlertScript.Register(Page);
        }
    }
}
