namespace AutoDCR.SWC.Setup.EL
{
    public class ProposalMaster
    {
        // The EnumType of the lookup rows in Mst_ProposalMaster.
        public enum enProposalMaster { CaseType = 2, Type = 50, SubType = 51 }
    }
}
