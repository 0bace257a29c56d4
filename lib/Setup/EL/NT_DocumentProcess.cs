namespace AutoDCR.SWC.Setup.EL
{
    // A document rule: which document a case type / type / sub type / plot use and area asks for, mandatory (1) or conditional (0).
    public class NT_DocumentProcess
    {
        public int ID { get; set; }
        public int DocumentID { get; set; }
        public int CaseType { get; set; }
        public int DocumentType { get; set; }
        public int PlotUse { get; set; }
        public long PlotAreaMin { get; set; }
        public long PlotAreaMax { get; set; }
        public byte Type { get; set; }
        public byte SubType { get; set; }
    }
}
