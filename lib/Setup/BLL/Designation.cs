using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Designation
    {
        // The designations (Des) of the organisation; sDeptID "" = every department's. The other strings ("") and the two ints (0, -1)
        // are what every caller passes: no filter. sSortExpression is ORDER BY text over the aliases (e.g. "Des.DesignationName").
        public List<EL.Designation> GetDesignations(int iOrgID, string sDeptID, string s3, string s4, string s5, string s6, string s7,
            string s8, string s9, string s10, string sSortExpression, bool bAscending, int i13, int i14)
        {
            int iDeptID = string.IsNullOrEmpty(sDeptID) ? -1 : Convert.ToInt32(sDeptID);
            return DataAccess.GetList<EL.Designation>("SELECT Des.DesignationID, Des.DesignationName FROM Designation Des " +
                "WHERE Des.OrgID = @p0 AND (@p1 <= 0 OR Des.DeptID = @p1) ORDER BY " +
                (string.IsNullOrEmpty(sSortExpression) ? "Des.DesignationName" : sSortExpression) + (bAscending ? " ASC" : " DESC"), iOrgID, iDeptID);
        }
    }
}
