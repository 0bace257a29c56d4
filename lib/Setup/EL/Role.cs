namespace AutoDCR.SWC.Setup.EL
{
    public class Role
    {
        // Roles that the code gives a person by number.
        public enum PersonRole
        {
            Expert = 2
        }

        public int RoleID { get; set; }
        public string RoleName { get; set; }
    }
}
