namespace AutoDCR.SWC.BLL
{
    // Owned by the issue "Documents, attachments, proposal flow", which writes its members. Present here only so that the
    // namespace AutoDCR.SWC.BLL exists for the pages that name it in a using (Designation.aspx.cs).
    public class Record_Attachments
    {
    }
}
