namespace AutoDCR.SWC.Setup.EL
{
    // A save that the business layer refuses: the entity's VErr, whose Description the page shows.
    public class ValidationError
    {
        public string Description { get; set; }

        public ValidationError(string description)
        {
            Description = description;
        }
    }
}
