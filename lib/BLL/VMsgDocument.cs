using System;
using System.Collections;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    // A document sent with a message (Message$Document) and its files (Record_Attachments whose ReferenceId is the document).
    public class VMsgDocument
    {
        public long DocId { get; set; }
        public long MsgId { get; set; }
        public string DocName { get; set; }
        public string Remarks { get; set; }
        public ArrayList MyAttachments { get; set; }

        public VMsgDocument()
        {
            MyAttachments = new ArrayList();
        }

        // Loads the document and its files; iMsgID 0 = whatever message it belongs to. False when there is no such document.
        public bool GetDocumentById(long lDocID, int iMsgID)
        {
            MyAttachments = new ArrayList();
            DataTable dt = DataAccess.GetTable("SELECT DocId, MsgId, DocName, Remarks FROM Message$Document WHERE DocId = @p0 AND (@p1 = 0 OR MsgId = @p1)",
                (int)lDocID, iMsgID);
            if (dt.Rows.Count == 0)
                return false;
            DocId = Convert.ToInt64(dt.Rows[0]["DocId"]);
            MsgId = Convert.ToInt64(dt.Rows[0]["MsgId"]);
            DocName = Convert.ToString(dt.Rows[0]["DocName"]);
            Remarks = Convert.ToString(dt.Rows[0]["Remarks"]);
            foreach (EL.clsAttachment a in DataAccess.GetList<EL.clsAttachment>("SELECT AttachID, Attachment, AttachedFileName, " +
                "coalesce(AttachedBy, '') AS AttachedBy, AttachedOn, Remarks FROM Record_Attachments WHERE ReferenceId = @p0 ORDER BY AttachID", (int)lDocID))
                MyAttachments.Add(a);
            return true;
        }

        // The building-plan files (messages of a class, in the given states) whose file number or temporary number holds
        // the search text, sorted by the given ORDER BY text. The other arguments are filters that every caller leaves
        // neutral (-1, "", null), so they do not filter.
        public static DataTable GetMessageDocument(int iMsgClsID, int iMsgSubClsID, int i3, int i4, int i5, int i6, int i7,
            string s8, string s9, string s10, string sMsgStates, int i12, int i13, string sSort, bool b15, string s16,
            object o17, object o18, string s19, string s20, string s21, bool blnIncludeAllMessages, object o23, object o24,
            object o25, object o26, int i27, int i28, string sSearchNumber, string sSearchIn, string sDocNumber, string s32,
            string s33, int i34, int i35, string s36, string s37, string s38, string s39, string s40, string s41, string s42,
            string s43, object o44, object o45, object o46, object o47, object o48, object o49, string sCompare,
            EL.Message.enMessageMode enMode, string s52, string s53, string s54, string s55, string s56, string s57,
            object o58, object o59, string s60)
        {
            return DataAccess.GetTable("SELECT Msg.MsgId, Msg.State, Msg.StartDate, Msg.LastModified AS ProposalInwardDate, BP.DocId, " +
                "CASE BP.FileNo WHEN '' THEN BP.TempNo ELSE BP.FileNo END AS FileNo, BP.TempNo, BP.ProposalId, BP.OwnerName AS OwnerFName " +
                "FROM Message Msg INNER JOIN B_ProjectDetails BP ON BP.DocId = Msg.MsgId " +
                "WHERE (@p0 = -1 OR Msg.MsgClsId = @p0) AND (@p1 = -1 OR Msg.MsgSubClsId = @p1) " +
                "AND (@p2 = '' OR Msg.State = ANY(string_to_array(@p2, ',')::int[])) " +
                "AND (BP.FileNo LIKE '%' || @p3 || '%' OR BP.TempNo LIKE '%' || @p4 || '%') ORDER BY " + sSort,
                iMsgClsID, iMsgSubClsID, sMsgStates, sSearchNumber, sDocNumber);
        }
    }
}
