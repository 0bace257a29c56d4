/*
 * One remark on a proposal's document; PersonName and DesignationName come only from the read
 * query's joins and are never saved.
 */
using System;

namespace AutoDCR.SWC.EL
{
    public class B_DocumentRemarks
    {
        public int ID { get; set; }
        public long ProposalID { get; set; }
        public int DocumentID { get; set; }
        public string Remarks { get; set; }
        public DateTime RemarkDate { get; set; }
        public int RemarkBy { get; set; }
        public string PersonName { get; set; }
        public string DesignationName { get; set; }
    }
}
