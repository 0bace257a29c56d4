/*
 * Holds one office or location row: its name and code, its parent location, the department and
 * organisation it belongs to, its status and audit dates, and VErr for a refused save.
 */
using System;

namespace AutoDCR.SWC.Setup.EL
{
    // An office (GroupType 1) or a location (GroupType 2) of the organisation, table Record$Location.
    public class VRecordLocation
    {
        // Post, Organisation: offices; WardOrZone: locations; NULL, All: both.
        public enum GROUP_TYPE { NULL = 0, OFFICE = 1, Post = 1, Organisation = 1, LOCATION = 2, WardOrZone = 2, All = 3 }
        public enum RECORD_STATUS { New = 1, Update = 2 }

        public int LocationID { get; set; }
        public string LocationName { get; set; }
        public string OfficeCode { get; set; }
        public byte LocationType { get; set; }
        public int ParentLocationID { get; set; }
        public string ParentLocationName { get; set; }
        public string LocationMappingID { get; set; }
        /// <summary>
        /// Holds a GROUP_TYPE value as a byte, so it needs a cast both ways, e.g.
        /// (byte)GROUP_TYPE.LOCATION is 2.
        /// </summary>
        public byte GroupType { get; set; }
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        public int OrgID { get; set; }
        public byte Status { get; set; }
        public bool StatusFlag { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public int CreatedOfficeId { get; set; }
        public ValidationError VErr { get; set; }

        public VRecordLocation()
        {
            // OfficeCode, ParentLocationName and LocationMappingID get no default and stay null.
            StatusFlag = true;
            LocationName = "";
            DeptName = "";
        }
    }
}
