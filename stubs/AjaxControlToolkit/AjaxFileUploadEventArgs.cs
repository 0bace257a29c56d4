// Stand-in for AjaxControlToolkit's AjaxFileUploadEventArgs, written for this project: the file being uploaded.
using System;

namespace AjaxControlToolkit
{
    public class AjaxFileUploadEventArgs : EventArgs
    {
        public AjaxFileUploadEventArgs(string fileName, int fileSize, string contentType)
        {
            FileName = fileName;
            FileSize = fileSize;
            ContentType = contentType;
        }

        /// <summary>The file's name without any client folder.</summary>
        public string FileName { get; private set; }

        /// <summary>Size in bytes.</summary>
        public int FileSize { get; private set; }

        public string ContentType { get; private set; }
    }
}
