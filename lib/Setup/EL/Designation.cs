/*
 * Holds a designation of a department and organisation, with its parent designation and cadre, a
 * system code, creation details, an active flag and a ValidationError slot, VErr.
 */
using System;

namespace AutoDCR.SWC.Setup.EL
{
    public class Designation
    {
        public int DesignationID { get; set; }
        public int ParentID { get; set; }
        public string pDesgName { get; set; }
        public string DesignationName { get; set; }
        public string DesignationShortName { get; set; }
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public int OrgID { get; set; }
        public int CadreID { get; set; }
        public string SysCode { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedOfficeId { get; set; }
        public bool StatusFlag { get; set; }
        public ValidationError VErr { get; set; }
    }
}
