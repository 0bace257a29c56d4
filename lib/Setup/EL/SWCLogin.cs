namespace AutoDCR.SWC.Setup.EL
{
    // One row of the audit trail: a sign-in and its sign-out.
    public class SWCLogin
    {
        public string slno { get; set; }
        public string User_id { get; set; }
        public string IP { get; set; }
        public string domain_name { get; set; }
        public string Computer_Name { get; set; }
        public string acess_date { get; set; }
        public string login_time { get; set; }
        public string logout_time { get; set; }
        public string Action_type { get; set; }
        public string Module_name { get; set; }
    }
}
