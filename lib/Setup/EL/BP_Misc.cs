/*
 * Holds a described entry that points at its parent entry through ParentID.
 */
namespace AutoDCR.SWC.Setup.EL
{
    public class BP_Misc
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Description { get; set; }
    }
}
