namespace AutoDCR.SWC.Setup.EL
{
    // A step of a rule: the designation that acts and what it may do (1 = may).
    public class BPM_TemplateFlowSteps
    {
        public int Id { get; set; }
        public int RuleId { get; set; }
        public int StepNo { get; set; }
        public int DesignationId { get; set; }
        public byte CanCreate { get; set; }
        public byte CanSendReview { get; set; }
        public byte CanApprove { get; set; }
        public byte CanReturn { get; set; }
        public byte CanReject { get; set; }
        public byte CanKeepOnHold { get; set; }
        public byte CanForward { get; set; }
    }
}
