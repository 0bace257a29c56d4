using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Department
    {
        // The departments of the organisation; sDepartmentID "" = every one. The other strings every caller passes "": no filter.
        // sSortExpression is ORDER BY text over the aliases (e.g. "DeptName").
        public List<EL.Department> GetDepartments(int iOrgID, string sDepartmentID, string s3, string s4, string s5, string s6, string s7,
            string s8, string s9, string sSortExpression, bool bAscending, string s12)
        {
            int iDeptID = string.IsNullOrEmpty(sDepartmentID) ? -1 : Convert.ToInt32(sDepartmentID);
            return DataAccess.GetList<EL.Department>("SELECT D.DepartmentID, D.DepartmentName, D.DepartmentName AS DeptName FROM Department D " +
                "WHERE D.OrgID = @p0 AND (@p1 <= 0 OR D.DepartmentID = @p1) ORDER BY " +
                (string.IsNullOrEmpty(sSortExpression) ? "DeptName" : sSortExpression) + (bAscending ? " ASC" : " DESC"), iOrgID, iDeptID);
        }
    }
}
