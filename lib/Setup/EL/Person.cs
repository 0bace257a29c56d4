using System;

namespace AutoDCR.SWC.Setup.EL
{
    public class Person
    {
        public int PersonID { get; set; }
        public string Initials { get; set; }
        public string Name { get; set; }
        public string LoginNm { get; set; }
        public string Password { get; set; }
        public bool PasswordChanged { get; set; }
        public string Qualification { get; set; }
        public string RegistrationNo { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Nationality { get; set; }
        public string Zip { get; set; }
        public int DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public int DesignID { get; set; }
        public string DesignationName { get; set; }
        public int OfficeID { get; set; }
        public int PostID { get; set; }
        public int RoleID { get; set; }
        public int OrgId { get; set; }
        public short ClassID { get; set; }
    }
}
