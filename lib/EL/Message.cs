namespace AutoDCR.SWC.EL
{
    // A message (issue 10 writes its members); here it makes the namespace that WFDefinition imports exist.
    public class Message
    {
    }
}
