namespace AutoDCR.SWC.Setup.EL
{
    // An entitlement (menu entry) as mapped to a role of a department.
    public class RoleMapping
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string URL { get; set; }
        public string Type { get; set; }
        public string ImagePath { get; set; }
        public int RoleID { get; set; }
        public int DepartmentID { get; set; }
    }
}
