/*
 * Holds a document's id and name, together with the enums that describe document rules: case type,
 * document type, issuing department and document group.
 */
namespace AutoDCR.SWC.Setup.EL
{
    public class NT_DocumentMaster
    {
        // All/ALL/None: no filter on that column.
        public enum CaseType { All = -1, None = 0, ApplyNOC = 1 }
        public enum enDocumentType { Mandetory = 1, PlanSanction = 2, DeptNOCDoc = 3 }
        public enum enIssueDept { ALL = -1, None = 0, Architect = 1, Owner = 2, CDB = 3, TPD = 4 }
        public enum DocumentGroup { All = -1, Submission_Documents = 1, AppyNoc = 2 }

        public int DocumentID { get; set; }
        public string DocumentName { get; set; }
    }
}
