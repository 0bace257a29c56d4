namespace AutoDCR.SWC.EL
{
    // A location (office, ward ...) that a post serves; CategoryTypeID is the location's mapped type.
    public class Mst_PostOfficeMapping
    {
        public int ID { get; set; }
        public int PostId { get; set; }
        public int DesignId { get; set; }
        public int DeptId { get; set; }
        public int OfficeId { get; set; }
        public int CategoryTypeID { get; set; }
    }
}
