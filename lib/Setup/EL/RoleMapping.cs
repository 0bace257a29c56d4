namespace AutoDCR.SWC.Setup.EL
{
    // An entitlement (menu entry) as mapped to a role of a department. Read: Id/ParentId are the entitlement's, TemplateId is
    // the mapped entitlement (-1 when the role does not have it). Saved: TemplateId is the entitlement, ParentId the mapping of
    // its module; ExecutionType 1 = the role has the entry.
    public class RoleMapping
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public string URL { get; set; }
        public string Type { get; set; }
        public string ImagePath { get; set; }
        public string Tooltip { get; set; }
        public int RoleId { get; set; }
        public int DepartmentID { get; set; }
        public int TemplateId { get; set; }
        public int GroupType { get; set; }
        public int ExecutionType { get; set; }
        public string FormControlId { get; set; }
        public string FormControlValue { get; set; }
        public int IsControlSelected { get; set; }
        public string UniqueId { get; set; }
        public int ClassificationId { get; set; }
        public int SequenceNo { get; set; }
        public string Code { get; set; }
    }
}
