/*
 * Holds one person's record as plain properties: identity and login data, contact and address
 * texts, the department, designation, office and role it belongs to by ID (some with their names),
 * and who created and last changed it; the business layer sets VErr when it refuses a save.
 */
using System;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.EL
{
    // A person: employee or consultant. Name is "First$Middle$Last", Address "Line1$Line2", Initials the title code "1".."4"
    // (Enums.enPersonInitials). Texts are never null, so the pages can trim them.
    public class Person
    {
        /// <summary>
        /// EMPLOYEE and Employee share value 1, so they compare equal; turning 1 back into text may
        /// give either name.
        /// </summary>
        public enum PersonType { EMPLOYEE = 1, Employee = 1, Consultant = 2 }
        public enum SubClassType { ADMIN = 1, Consultant = 2 }

        public int PersonID { get; set; }
        public string Initials { get; set; } = "";
        public string Name { get; set; } = "";
        public string ShortName { get; set; } = "";
        public string LoginNm { get; set; } = "";
        public string Password { get; set; } = "";
        public bool PasswordChanged { get; set; }
        public string Qualification { get; set; } = "";
        public string RegistrationNo { get; set; } = "";
        public string Email { get; set; } = "";
        public string Mobile { get; set; } = "";
        public string Phone { get; set; } = "";
        public string Fax { get; set; } = "";
        public string Address { get; set; } = "";
        public string City { get; set; } = "";
        public string State { get; set; } = "";
        public string Nationality { get; set; } = "";
        public string Zip { get; set; } = "";
        public string PANNumber { get; set; } = "";
        public string VerificationCode { get; set; } = "";
        public int DepartmentID { get; set; }
        public string DepartmentName { get; set; } = "";
        public int DesignationID { get; set; }
        public string DesignationName { get; set; } = "";
        public int OfficeID { get; set; }
        public string LocationName { get; set; } = "";
        public int PostID { get; set; }
        public int RoleID { get; set; }
        public int OrgId { get; set; }
        public short ClassID { get; set; }
        /// <summary>
        /// Defaults to 0, which is no member of SubClassType or PersonType (both start at 1), so a
        /// new Person has neither until it is set.
        /// </summary>
        public SubClassType SubClassID { get; set; }
        public PersonType PersonTypeID { get; set; }
        public byte Status { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime CreationDate { get; set; }
        public string RegistrationYear { get; set; } = "";
        public int CreatedByID { get; set; }
        public byte CreatedByClsID { get; set; }
        public int CreatedOfficeID { get; set; }
        public DateTime ModifiedOn { get; set; }
        public int ModifiedByID { get; set; }
        public byte ModifiedByClsID { get; set; }
        /// <summary>
        /// Unlike the texts it has no default, so it is null until a refused save sets it.
        /// </summary>
        public ValidationError VErr { get; set; }
    }
}
