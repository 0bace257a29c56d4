using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    public class NT_DocumentAttachment
    {
        // The record type under which a proposal's document files are kept in Record_Attachments (ViewDocuments lists them so).
        public const short DocumentRecordType = 10;

        public int Save(EL.NT_DocumentAttachment o)
        {
            return DataAccess.Execute("INSERT INTO Record_Attachments (ProposalId, RecordType, DocumentID, DocType, AttachedFileName, Attachment, " +
                "AttachmentSize, Extension, VirtualPath, Remarks, AttachedOn) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                o.ProposaID, DocumentRecordType, o.DocumentId, o.Type, o.AttachedFileName, o.AttachmentPath, o.AttachmentSize, o.Extension,
                o.VirtualPath, o.Remark ?? "", o.AttachedOn);
        }
    }
}
