/*
 * Links a post, by PostId, to one department it serves.
 */
namespace AutoDCR.SWC.Setup.EL
{
    public class MstPostDepartment
    {
        public long PostId { get; set; }
        public int DeptID { get; set; }
    }
}
