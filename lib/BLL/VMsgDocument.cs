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
    }
}
