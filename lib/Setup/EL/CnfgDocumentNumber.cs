using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.EL
{
    // A document-number format: of one document (process, DocID) and document type, in one organisation.
    public class CnfgDocumentNumber
    {
        public int ID { get; set; }
        public int DocID { get; set; }
        public string DocName { get; set; }
        public int OrgId { get; set; }
        public char Separator { get; set; }
        public int SeedValue { get; set; }
        public int Digits { get; set; }
        public Enums.enDocStatus DocStatus { get; set; }
        public int CalYearFormat { get; set; }
        public int FinYearFormat { get; set; }
        public Enums.enDocumentType DocumentTypeID { get; set; }
        public string DocumentTypeName { get; set; }
        // The format as text, from its attribute rows ("" when it has none).
        public string DocString { get; set; }
        // Numbers have been issued in this format.
        public bool InUse { get; set; }
        public List<CnfgDocNumberAttributes> DocumentNumberList { get; set; }

        public CnfgDocumentNumber()
        {
            DocString = string.Empty;
            DocumentNumberList = new List<CnfgDocNumberAttributes>();
        }
    }
}
