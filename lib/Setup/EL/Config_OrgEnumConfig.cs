namespace AutoDCR.SWC.Setup.EL
{
    // An organisation's caption of an enum member.
    public class Config_OrgEnumConfig
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public string EnumName { get; set; }
        public int MemberValue { get; set; }
        public string Description { get; set; }
    }
}
