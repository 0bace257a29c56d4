using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Department
    {
        // The organisation's departments, or the one given by sDeptID ("" = all); sSortExpression is ORDER BY text over DeptName.
        public List<EL.Department> GetDepartments(int iOrgID, string sDeptID, string s3, string s4, string s5, string s6, string s7,
            string sParentID, string s9, string sSortExpression, bool bAscending, string s12)
        {
            return DataAccess.GetList<EL.Department>("SELECT DepartmentID, DepartmentName, DepartmentName AS DeptName FROM Department " +
                "WHERE OrgID = @p0 AND (@p1 = '' OR DepartmentID::text = @p1) ORDER BY " + sSortExpression + (bAscending ? " ASC" : " DESC"),
                iOrgID, sDeptID ?? "");
        }
    }
}
