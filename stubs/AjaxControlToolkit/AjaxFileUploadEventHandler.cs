// Stand-in for the handler type of AjaxControlToolkit's AjaxFileUpload.UploadComplete event, written for this project.
namespace AjaxControlToolkit
{
    public delegate void AjaxFileUploadEventHandler(object sender, AjaxFileUploadEventArgs e);
}
