namespace AutoDCR.SWC.Setup.EL
{
    // One qualifier ("PlotArea > 500") of a rule's condition.
    public class BPM_FlowConditionQualifiers
    {
        public int Id { get; set; }
        public int RuleId { get; set; }
        public string AttributeValue { get; set; }
    }
}
