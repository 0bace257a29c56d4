namespace AutoDCR.SWC.Setup.EL
{
    // A location of a mapped location type that an office serves.
    public class OfficeLocationMapping
    {
        public int OfficeID { get; set; }
        public int LocationTypeID { get; set; }
        public int LocationID { get; set; }
    }
}
