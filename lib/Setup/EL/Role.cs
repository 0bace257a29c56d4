using System;

namespace AutoDCR.SWC.Setup.EL
{
    // A role of a department; CreatedOfficeId is the role's department (column DeptID).
    public class Role
    {
        // Roles that the code gives a person by number.
        public enum PersonRole
        {
            Expert = 2
        }

        public int RoleID { get; set; }
        public string RoleName { get; set; }
        public string Remarks { get; set; }
        public int OrgID { get; set; }
        public int CreatedOfficeId { get; set; }
        public string DeptName { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
