using System;

namespace AutoDCR.SWC.Setup.EL
{
    // The number of posts of a designation sanctioned for an office.
    public class Office_SanctionPosts
    {
        public int SanctionId { get; set; }
        public int OfficeId { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public int NoofPosts { get; set; }
        public int OrgId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
