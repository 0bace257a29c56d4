namespace AutoDCR.SWC.Global
{
    // Why a record was not saved (VErr of the entities); null when it was.
    public class VError
    {
        public string Description { get; set; }

        public VError(string sDescription)
        {
            Description = sDescription;
        }
    }
}
