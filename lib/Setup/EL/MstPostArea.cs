/*
 * Links a post, by PostId, to one location it serves.
 */
namespace AutoDCR.SWC.Setup.EL
{
    public class MstPostArea
    {
        public long PostId { get; set; }
        public int LocationID { get; set; }
    }
}
