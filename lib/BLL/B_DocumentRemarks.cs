/*
 * Reads and writes remarks on a proposal's documents in B_DocumentRemarks, each joined to the name
 * and designation of the person who wrote it. GetDetails takes the first row that
 * GetDocumentRemarks returns. Save inserts a new row and Update rewrites a row by its ID, and both
 * return the affected row count from DataAccess.Execute.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    public class B_DocumentRemarks
    {
        /// <summary>
        /// LEFT JOINs keep a remark whose author has no Person row or no designation, and coalesce
        /// makes those names "" instead of null.
        /// </summary>
        private const string SelectRemarks = "SELECT R.ID, R.ProposalID, R.DocumentID, R.Remarks, R.RemarkDate, R.RemarkBy, " +
            "coalesce(P.Name, '') AS PersonName, coalesce(D.DesignationName, '') AS DesignationName FROM B_DocumentRemarks R " +
            "LEFT JOIN Person P ON P.PersonID = R.RemarkBy LEFT JOIN Designation D ON D.DesignationID = P.DesignID ";

        // The remarks on a proposal's document; iRemarkBy -1 = by anyone.
        public List<EL.B_DocumentRemarks> GetDocumentRemarks(long lProposalID, int iDocumentID, int iRemarkBy)
        {
            // Earliest remark first; ID orders remarks with the same date.
            return DataAccess.GetList<EL.B_DocumentRemarks>(SelectRemarks +
                "WHERE R.ProposalID = @p0 AND R.DocumentID = @p1 AND (@p2 = -1 OR R.RemarkBy = @p2) ORDER BY R.RemarkDate, R.ID",
                lProposalID, iDocumentID, iRemarkBy);
        }

        // The person's remark on the document, or an empty one (ID 0).
        public EL.B_DocumentRemarks GetDetails(long lProposalID, int iDocumentID, int iRemarkBy)
        {
            // The list is ordered by date, so this is the earliest matching remark.
            foreach (EL.B_DocumentRemarks r in GetDocumentRemarks(lProposalID, iDocumentID, iRemarkBy))
                return r;
            return new EL.B_DocumentRemarks();
        }

        public int Save(EL.B_DocumentRemarks o)
        {
            return DataAccess.Execute("INSERT INTO B_DocumentRemarks (ProposalID, DocumentID, Remarks, RemarkDate, RemarkBy) VALUES (@p0, @p1, @p2, @p3, @p4)",
                o.ProposalID, o.DocumentID, o.Remarks, o.RemarkDate, o.RemarkBy);
        }

        public int Update(EL.B_DocumentRemarks o)
        {
            // ID is @p0, so the other values shift up by one.
            return DataAccess.Execute("UPDATE B_DocumentRemarks SET ProposalID = @p1, DocumentID = @p2, Remarks = @p3, RemarkDate = @p4, RemarkBy = @p5 WHERE ID = @p0",
                o.ID, o.ProposalID, o.DocumentID, o.Remarks, o.RemarkDate, o.RemarkBy);
        }
    }
}
