namespace AutoDCR.SWC.Setup.EL
{
    public class Designation
    {
        public int DesignationID { get; set; }
        public int ParentID { get; set; }
        public string DesignationName { get; set; }
        public string DesignationShortName { get; set; }
        public int DeptID { get; set; }
        public int OrgID { get; set; }
        public int OptLevel { get; set; }
    }
}
