using System;
using System.Collections.Generic;
using System.Linq;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Person
    {
        private const string SelectPerson = "SELECT P.*, P.DesignID AS DesignationID, D.DepartmentName, Des.DesignationName, Loc.LocationName FROM Person P " +
            "LEFT JOIN Department D ON D.DepartmentID = P.DepartmentID LEFT JOIN Designation Des ON Des.DesignationID = P.DesignID " +
            "LEFT JOIN Record$Location Loc ON Loc.LocationID = P.OfficeID ";

        // The columns that adding and updating both write, in the order of Values.
        private static readonly string[] Columns = { "Initials", "Name", "ShortName", "Qualification", "RegistrationNo", "Email", "Mobile",
            "Phone", "Fax", "Address", "City", "State", "Nationality", "Zip", "PANNumber", "VerificationCode", "DepartmentID", "DesignID",
            "OfficeID", "PostID", "RoleID", "OrgId", "ClassID", "SubClassID", "PersonTypeID", "Status" };

        private static List<object> Values(EL.Person p)
        {
            return new List<object> { p.Initials, p.Name, p.ShortName, p.Qualification, p.RegistrationNo, p.Email, p.Mobile,
                p.Phone, p.Fax, p.Address, p.City, p.State, p.Nationality, p.Zip, p.PANNumber, p.VerificationCode, p.DepartmentID, p.DesignationID,
                p.OfficeID, p.PostID, p.RoleID, p.OrgId, p.ClassID, (short)p.SubClassID, (short)p.PersonTypeID, (short)p.Status };
        }

        // An empty person (PersonID 0) when none is found.
        public EL.Person GetExpertByID(int iPersonID, int iStatus)
        {
            foreach (EL.Person p in DataAccess.GetList<EL.Person>(SelectPerson + "WHERE P.PersonID = @p0", iPersonID))
                return p;
            return new EL.Person();
        }

        public EL.Person GetExpertByLoginNm(string sLoginNm, int iStatus)
        {
            foreach (EL.Person p in DataAccess.GetList<EL.Person>(SelectPerson + "WHERE lower(P.LoginNm) = lower(@p0)", sLoginNm))
                return p;
            return new EL.Person { Email = null };   // not found: no address, not even an empty one, is its own
        }

        // The persons of one type in the organisation, of one designation when sDesignID holds one. sSortBy is ORDER BY text
        // on the aliases above (e.g. "P.Name"). The other parameters every caller passes empty, -1 or as false/true: no filter.
        public List<EL.Person> GetExperts(int iOrgID, string s2, string s3, string s4, string s5, string sDesignID, string s7, string s8,
            string sSortBy, bool bAscending, string s11, int i12, string s13, string s14, string s15, string s16, string s17, string s18,
            bool b19, string s20, EL.Person.PersonType ePersonType, bool b22, string s23, string s24)
        {
            int iDesignID;
            int.TryParse(sDesignID, out iDesignID);
            return DataAccess.GetList<EL.Person>(SelectPerson + "WHERE P.OrgId = @p0 AND P.PersonTypeID = @p1 AND (@p2 <= 0 OR P.DesignID = @p2) " +
                "ORDER BY " + (string.IsNullOrEmpty(sSortBy) ? "P.Name" : sSortBy) + (bAscending ? "" : " DESC"),
                iOrgID, (short)ePersonType, iDesignID);
        }

        // Adds the person and sets its PersonID. A login name that another person has already is refused through VErr.
        public void CreatePerson(EL.Person objPerson)
        {
            string sLoginNm = string.IsNullOrEmpty(objPerson.LoginNm) ? null : objPerson.LoginNm;
            if (sLoginNm != null && DataAccess.Scalar("SELECT 1 FROM Person WHERE lower(LoginNm) = lower(@p0)", sLoginNm) != null)
            {
                objPerson.VErr = new EL.ValidationError("The login name " + sLoginNm + " is already in use.");
                return;
            }
            List<object> values = Values(objPerson);
            values.AddRange(new object[] { sLoginNm, string.IsNullOrEmpty(objPerson.Password) ? null : objPerson.Password, objPerson.CreatedOn,
                objPerson.CreationDate, objPerson.RegistrationYear, objPerson.CreatedByID, (short)objPerson.CreatedByClsID, objPerson.CreatedOfficeID });
            string sColumns = string.Join(", ", Columns) + ", LoginNm, Password, CreatedOn, CreationDate, RegistrationYear, CreatedByID, CreatedByClsID, CreatedOfficeID";
            string sParams = string.Join(", ", values.Select((v, i) => "@p" + i));
            objPerson.PersonID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Person (" + sColumns + ") VALUES (" + sParams + ") RETURNING PersonID",
                values.ToArray()));
        }

        // Writes the person's details back; the login name and password stay as they are.
        public void UpdatePerson(EL.Person objPerson)
        {
            List<object> values = Values(objPerson);
            string sSet = string.Join(", ", Columns.Select((c, i) => c + " = @p" + i));
            values.AddRange(new object[] { objPerson.ModifiedByID, (short)objPerson.ModifiedByClsID, objPerson.PersonID });
            int n = Columns.Length;
            DataAccess.Execute("UPDATE Person SET " + sSet + ", ModifiedOn = now(), ModifiedByID = @p" + n + ", ModifiedByClsID = @p" + (n + 1) +
                " WHERE PersonID = @p" + (n + 2), values.ToArray());
        }
    }
}
