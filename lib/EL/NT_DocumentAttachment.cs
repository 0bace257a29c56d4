/*
 * The values that BLL NT_DocumentAttachment.Save inserts as one Record_Attachments row under the
 * document record type.
 */
using System;

namespace AutoDCR.SWC.EL
{
    // A file attached to one document of a proposal's checklist.
    public class NT_DocumentAttachment
    {
        public long ProposaID { get; set; }
        public int DocumentId { get; set; }
        public int Type { get; set; }
        public string AttachedFileName { get; set; }
        /// <summary>
        /// Stored in the Attachment column.
        /// </summary>
        public string AttachmentPath { get; set; }
        public string AttachmentSize { get; set; }
        public string Extension { get; set; }
        public string VirtualPath { get; set; }
        /// <summary>
        /// Null is saved as "".
        /// </summary>
        public string Remark { get; set; }
        public DateTime AttachedOn { get; set; }
    }
}
