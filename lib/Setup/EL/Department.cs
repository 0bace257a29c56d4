/*
 * Holds a department of an organisation: its names, code and type, its parent with the parent's
 * name for display, both a Status byte and a StatusFlag, the office and user that created or
 * modified it, and VErr, a ValidationError slot like the one the location entity carries.
 */
using System;

namespace AutoDCR.SWC.Setup.EL
{
    public class Department
    {
        public int DepartmentID { get; set; }
        public int ParentID { get; set; }
        public string ParentName { get; set; }
        public string DepartmentName { get; set; }
        public string DepartmentShortName { get; set; }
        public string DepartmentCode { get; set; }
        public byte DepartmentType { get; set; }
        public int OrgID { get; set; }
        public byte Status { get; set; }
        public bool StatusFlag { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedOfficeID { get; set; }
        public byte CreatedByClsID { get; set; }
        public int CreatedByID { get; set; }
        public int ModifiedByID { get; set; }
        public byte ModifiedByClsID { get; set; }
        public ValidationError VErr { get; set; }
    }
}
