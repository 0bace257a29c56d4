namespace AutoDCR.SWC.EL
{
    public class clsMsgFlow
    {
        // Message_Flow.FlowStatus. Returned and SentBack are one status under two names.
        public enum Flow_Status { Sent = 1, Forwarded = 2, SentBack = 3, Returned = 3, Completed = 4, ReSubmission = 5, Resent = 6, Rejected = 7 }

        // Which flow steps a query takes.
        public enum Flow_Group_Delay { All_Flow_Groups = 0 }
    }
}
