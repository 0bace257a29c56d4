// Part of the Telerik stand-in written for this project (no Telerik counterpart): the client function
// radalert(text, width, height, title, callback, image) shared by RadWindowManager and RadAjaxManager.Alert.
// It does not block: it writes the text into <div id="radalertText"> at the end of the body (a later alert replaces it;
// the title goes into the div's title attribute) and then calls callback if that is a function.
using System.Web.UI;

namespace Telerik.Web.UI
{
    internal static class RadAlertScript
    {
        private const string Script =
            "function radalert(text,w,h,title,cb,img){" +
            "var d=document.getElementById('radalertText');" +
            "if(!d){d=document.createElement('div');d.id='radalertText';d.setAttribute('role','alert');document.body.appendChild(d);}" +
            "d.textContent=text==null?'':String(text);d.title=title==null?'':String(title);" +
            "if(typeof cb=='function')setTimeout(function(){cb();},0);}";

        public static void Register(Page page)
        {
            page.ClientScript.RegisterClientScriptBlock(typeof(RadAlertScript), "radalert", Script, true);
        }
    }
}
