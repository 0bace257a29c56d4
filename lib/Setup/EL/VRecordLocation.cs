namespace AutoDCR.SWC.Setup.EL
{
    // An office (GroupType 1) of the organisation, table Record$Location.
    public class VRecordLocation
    {
        public enum GROUP_TYPE { OFFICE = 1 }

        public int LocationID { get; set; }
        public string LocationName { get; set; }
    }
}
