// Stand-in for AjaxControlToolkit's AjaxFileUpload, written for this project.
// Renders, inside <span id="ClientID">, a file input and an upload button;
// the upload is an ordinary full postback of the page's form, whose enctype it sets to multipart/form-data.
// On that postback UploadComplete is raised once for each posted file (at most MaximumNumberOfFiles when that is > 0),
// after Page_Load; SaveAs(path) saves the file of the current event. After an upload the startup script calls
// the client function named by OnClientUploadCompleteAll as fn(null, null).
// Element names: file input name "UniqueID$file", id "ClientID_file"; button name "UniqueID$upload", id "ClientID_upload".
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class AjaxFileUpload : Control, IPostBackDataHandler
    {
        private HttpPostedFile current;

        public event AjaxFileUploadEventHandler UploadComplete;

        public int MaximumNumberOfFiles
        {
            get { return ViewState["MaximumNumberOfFiles"] == null ? 10 : (int)ViewState["MaximumNumberOfFiles"]; }
            set { ViewState["MaximumNumberOfFiles"] = value; }
        }

        public string OnClientUploadCompleteAll
        {
            get { return (string)ViewState["OnClientUploadCompleteAll"] ?? string.Empty; }
            set { ViewState["OnClientUploadCompleteAll"] = value; }
        }

        /// <summary>True while a request carries a file posted by this control (already during Page_Load).</summary>
        public bool IsInFileUploadPostBack
        {
            get
            {
                HttpRequest request = Context.Request;
                if (request.HttpMethod != "POST")
                    return false;
                string name = FileFieldName;
                for (int i = 0; i < request.Files.Count; i++)
                    if (request.Files.AllKeys[i] == name && request.Files[i].FileName.Length > 0)
                        return true;
                return false;
            }
        }

        private string FileFieldName
        {
            get { return UniqueID + "$file"; }
        }

        /// <summary>Saves the file of the UploadComplete event being raised.</summary>
        public void SaveAs(string fileName)
        {
            if (current == null)
                throw new InvalidOperationException("No uploaded file.");
            Stream input = current.InputStream;
            input.Position = 0;
            using (FileStream output = File.Create(fileName))
                input.CopyTo(output);
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return IsInFileUploadPostBack;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            HttpFileCollection files = Context.Request.Files;
            int raised = 0;
            for (int i = 0; i < files.Count; i++)
            {
                if (files.AllKeys[i] != FileFieldName || files[i].FileName.Length == 0)
                    continue;
                if (MaximumNumberOfFiles > 0 && raised >= MaximumNumberOfFiles)
                    break;
                current = files[i];
                raised++;
                if (UploadComplete != null)
                    UploadComplete(this, new AjaxFileUploadEventArgs(Path.GetFileName(current.FileName.Replace('\\', '/')),
                        current.ContentLength, current.ContentType));
            }
            current = null;
            if (raised > 0 && OnClientUploadCompleteAll.Length > 0)
                Page.ClientScript.RegisterStartupScript(typeof(AjaxFileUpload), "UploadCompleteAll",
                    "if(typeof " + OnClientUploadCompleteAll + "=='function')" + OnClientUploadCompleteAll + "(null,null);", true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Inside an UpdatePanel the upload button must still make a full postback (files are not sent otherwise).
            ScriptManager scriptManager = ScriptManager.GetCurrent(Page);
            if (scriptManager != null)
                scriptManager.RegisterPostBackControl(this);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page.Form != null)
                Page.Form.Enctype = "multipart/form-data";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string id = HttpUtility.HtmlAttributeEncode(ClientID);
            string name = HttpUtility.HtmlAttributeEncode(UniqueID);
            writer.Write("<span id=\"" + id + "\">");
            // Posting this field makes the page call LoadPostData.
            writer.Write("<input type=\"hidden\" name=\"" + name + "\" value=\"1\" />");
            writer.Write("<input type=\"file\" name=\"" + name + "$file\" id=\"" + id + "_file\"" +
                (MaximumNumberOfFiles == 1 ? string.Empty : " multiple=\"multiple\"") + " /> ");
            writer.Write("<input type=\"submit\" name=\"" + name + "$upload\" id=\"" + id + "_upload\" value=\"Upload\" />");
            writer.Write("</span>");
        }
    }
}
