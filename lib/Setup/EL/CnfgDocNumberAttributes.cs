namespace AutoDCR.SWC.Setup.EL
{
    // One part of a document-number format: Prefix + attribute (its abbreviation) + Suffix, then Separator.
    public class CnfgDocNumberAttributes
    {
        public int ID { get; set; }
        public string Prefix { get; set; }
        public string AttributeName { get; set; }
        public string Suffix { get; set; }
        public string Separator { get; set; }
        public bool Display { get; set; }
        public int SortOrder { get; set; }
        public bool NewSeries { get; set; }
        public string AttributeID { get; set; }
        public string AttributeAbbreviation { get; set; }
        // Flagged for deletion: a stored row is removed, a new one is not saved.
        public bool Deleted { get; set; }
    }
}
