namespace AutoDCR.SWC.Setup.EL
{
    public class Department
    {
        public int DepartmentID { get; set; }
        public string DepartmentName { get; set; }
    }
}
