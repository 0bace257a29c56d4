using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Person
    {
        private const string SelectPerson = "SELECT P.*, D.DepartmentName, Des.DesignationName FROM Person P " +
            "LEFT JOIN Department D ON D.DepartmentID = P.DepartmentID LEFT JOIN Designation Des ON Des.DesignationID = P.DesignID ";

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
            return new EL.Person();
        }
    }
}
