/*
 * Counts, adds, deletes and lists file records in Record_Attachments, each tied to a proposal, a
 * referenced record, a record type and subtype, and a flow step. The count and list queries treat
 * -1 (or "") as "any" for each key, so one statement serves every combination of filters. Create
 * returns the new AttachID from its RETURNING clause.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    public class Record_Attachments
    {
        /// <summary>
        /// Column names match EL.Record_Attachments properties, so GetList fills them by name.
        /// </summary>
        private const string SelectAttachments = "SELECT AttachID, ProposalId, ReferenceId, RecordType, RecordSubType, FlowId, AttachedFileName, " +
            "Attachment, AttachmentSize, Extension, VirtualPath, AttachedBy, AttachedOn FROM Record_Attachments ";

        // How many files this user has attached to the record; -1 (or "") for a key means any.
        public static int GetTotalAttachmentCount(long lProposalID, long lReferenceID, short iRecordType, short iRecordSubType, long lFlowID,
            string s6, int i7, string sUserID)
        {
            // With ProposalId 12, user "u1" and every other key -1, this counts u1's files on
            // proposal 12; a null user becomes "", meaning any user.
            return System.Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Record_Attachments " +
                "WHERE (@p0 = -1 OR ProposalId = @p0) AND (@p1 = -1 OR ReferenceId = @p1) AND (@p2 = -1 OR RecordType = @p2) " +
                "AND (@p3 = -1 OR RecordSubType = @p3) AND (@p4 = -1 OR FlowId = @p4) AND (@p5 = '' OR AttachedBy = @p5)",
                lProposalID, (int)lReferenceID, iRecordType, iRecordSubType, (int)lFlowID, sUserID ?? ""));
        }

        public static int Create(EL.Record_Attachments o)
        {
            // The new AttachID comes back through Scalar.
            return System.Convert.ToInt32(DataAccess.Scalar("INSERT INTO Record_Attachments (ProposalId, ReferenceId, RecordType, RecordSubType, FlowId, " +
                "AttachedFileName, Attachment, AttachmentSize, Extension, VirtualPath, AttachedBy, AttachedOn) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11) RETURNING AttachID",
                o.ProposalId, o.ReferenceId, o.RecordType, o.RecordSubType, o.FlowId, o.AttachedFileName, o.Attachment, o.AttachmentSize,
                o.Extension, o.VirtualPath, o.AttachedBy, o.AttachedOn));
        }

        public int DeleteByRecordAttachID(int iAttachID)
        {
            // Returns the number of rows deleted, 0 when the ID is unknown.
            return DataAccess.Execute("DELETE FROM Record_Attachments WHERE AttachID = @p0", iAttachID);
        }

        // The files of a record: -1 / "-1" / "" for a key means any. sSort is ORDER BY text ("" = in the order attached).
        public List<EL.Record_Attachments> GetRecordAttachment(int iReferenceID, int iRecordType, string sRecordSubType, string sDocumentID,
            long lProposalID, int i6, string s7, string sSort, SortDirection enSortDir)
        {
            // Null or "" becomes -1, and "-1" also converts to -1, so all three mean any; other
            // non-numeric text makes Convert throw FormatException.
            int iSubType = string.IsNullOrEmpty(sRecordSubType) ? -1 : System.Convert.ToInt32(sRecordSubType);
            int iDocumentID = string.IsNullOrEmpty(sDocumentID) ? -1 : System.Convert.ToInt32(sDocumentID);
            // The sort text goes into ORDER BY as written; e.g. sSort "AttachedOn" with Descending
            // gives "ORDER BY AttachedOn DESC", while "" falls back to AttachID.
            string sql = SelectAttachments + "WHERE (@p0 = -1 OR ReferenceId = @p0) AND (@p1 = -1 OR RecordType = @p1) " +
                "AND (@p2 = -1 OR RecordSubType = @p2) AND (@p3 = -1 OR DocumentID = @p3) AND (@p4 = -1 OR ProposalId = @p4) " +
                "ORDER BY " + (string.IsNullOrEmpty(sSort) ? "AttachID" : sSort) + (enSortDir == SortDirection.Descending ? " DESC" : " ASC");
            // lProposalID -1 means any proposal.
            return DataAccess.GetList<EL.Record_Attachments>(sql, iReferenceID, iRecordType, iSubType, iDocumentID, lProposalID);
        }
    }
}
