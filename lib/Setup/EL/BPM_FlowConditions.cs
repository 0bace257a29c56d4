namespace AutoDCR.SWC.Setup.EL
{
    // A rule of a workflow (TemplateId): its condition, as stored (Rules) and as shown (RuleText), and its number of steps.
    public class BPM_FlowConditions
    {
        public int Id { get; set; }
        public int TemplateId { get; set; }
        public string Rules { get; set; }
        public string RuleText { get; set; }
        public int NoOfSteps { get; set; }
        public int Status { get; set; }
        public byte IsActive { get; set; }

        public BPM_FlowConditions()
        {
            Rules = "";
            RuleText = "";
        }
    }
}
