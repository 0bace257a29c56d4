namespace AutoDCR.SWC.Setup.EL
{
    public class Designation
    {
        public int DesignationID { get; set; }
        public string DesignationName { get; set; }
    }
}
