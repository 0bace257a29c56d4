namespace AutoDCR.SWC.BLL
{
    // The documents' messages (issue 10 writes its members); here it makes the namespace that WFDefinition imports exist.
    public class VMsgDocument
    {
    }
}
