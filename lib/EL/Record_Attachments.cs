/*
 * One Record_Attachments row. Its property names match the columns, so DataAccess.GetList fills it
 * by name, and Create writes every property except AttachID, which the insert returns.
 */
using System;

namespace AutoDCR.SWC.EL
{
    public class Record_Attachments
    {
        public int AttachID { get; set; }
        public long ProposalId { get; set; }
        public int ReferenceId { get; set; }
        /// <summary>
        /// Short, as the count query's parameters are.
        /// </summary>
        public short RecordType { get; set; }
        public short RecordSubType { get; set; }
        public int FlowId { get; set; }
        public string AttachedFileName { get; set; }
        public string Attachment { get; set; }
        public string AttachmentSize { get; set; }
        public string Extension { get; set; }
        public string VirtualPath { get; set; }
        public string AttachedBy { get; set; }
        public DateTime AttachedOn { get; set; }
    }
}
