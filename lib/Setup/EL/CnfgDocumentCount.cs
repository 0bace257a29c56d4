namespace AutoDCR.SWC.Setup.EL
{
    // A number series of a format (one per value of its new-series attributes) and the last number issued in it.
    public class CnfgDocumentCount
    {
        public int ID { get; set; }
        public int DocNumConfigID { get; set; }
        public string DocumentString { get; set; }
        public int CurrentCount { get; set; }
    }
}
