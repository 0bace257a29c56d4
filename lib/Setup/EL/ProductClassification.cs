using System.Collections.Generic;

namespace AutoDCR.SWC.Setup.EL
{
    // A node of the product classification: the unit of work (Code "8"), its modules and their processes (documents).
    public class ProductClassification
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public string Type { get; set; }
        public int IsDocNumApplied { get; set; }
        public int IsFlowApplied { get; set; }
        public int SortOrder { get; set; }
        public List<ProductClassification> ProductClassifications { get; set; }

        public ProductClassification()
        {
            ProductClassifications = new List<ProductClassification>();
        }
    }
}
