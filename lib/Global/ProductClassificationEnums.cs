namespace AutoDCR.SWC.Global
{
    public class ProductClassificationEnums
    {
        // The classification of the building-permission documents.
        public enum enPClassification { BPA = 1 }
    }
}
