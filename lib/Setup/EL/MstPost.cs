/*
 * Groups a post's own fields with two child lists, the departments and locations it serves, each
 * row pointing back by PostId. The constructor creates both lists empty, so they can be filled
 * without null checks.
 */
using System;
using System.Collections.Generic;

namespace AutoDCR.SWC.Setup.EL
{
    // A post of a designation in an office, with the departments and the areas (locations) it serves.
    public class MstPost
    {
        public enum STATUS_TYPE { New = 1, Modified = 2 }

        /// <summary>
        /// ID is a long, the same type as PostId in the child rows.
        /// </summary>
        public long ID { get; set; }
        public string PostName { get; set; }
        public string PostShortName { get; set; }
        public int OfficeId { get; set; }
        public int DesignationId { get; set; }
        public byte Status { get; set; }
        public int OrgID { get; set; }
        public DateTime FormationDate { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
        public List<MstPostDepartment> objPostDept { get; set; }
        public List<MstPostArea> objPostArea { get; set; }

        public MstPost()
        {
            objPostDept = new List<MstPostDepartment>();
            objPostArea = new List<MstPostArea>();
        }
    }
}
