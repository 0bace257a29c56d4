/*
 * A file row loaded by VMsgDocument.GetDocumentById, where AttachedBy is "" rather than null
 * because its query coalesces it.
 */
using System;

namespace AutoDCR.SWC.EL
{
    // A file of a message's document.
    public class clsAttachment
    {
        public int AttachID { get; set; }
        public string Attachment { get; set; }
        public string AttachedFileName { get; set; }
        public string AttachedBy { get; set; }
        public DateTime AttachedOn { get; set; }
        public string Remarks { get; set; }
    }
}
