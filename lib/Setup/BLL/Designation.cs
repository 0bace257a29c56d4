using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Designation
    {
        // The organisation's designations (of one department when sDeptID is given), sorted by sSort, an ORDER BY over
        // Des (Designation) and DesOPT (OptLevel: the depth in the ParentID hierarchy, 1 at the top).
        // bActiveOnly keeps the active ones; the other strings and ints are passed "" / 0 / -1 by every caller.
        public List<EL.Designation> GetDesignations(int iOrgID, string sDeptID, string s2, string s3, string s4, string s5, string s6,
            string s7, string s8, string s9, string sSort, bool bActiveOnly, int i1, int i2)
        {
            return DataAccess.GetList<EL.Designation>("WITH RECURSIVE Levels AS (SELECT DesignationID, 1 AS OptLevel FROM Designation WHERE ParentID = 0 " +
                "UNION ALL SELECT D.DesignationID, L.OptLevel + 1 FROM Designation D INNER JOIN Levels L ON D.ParentID = L.DesignationID) " +
                "SELECT Des.*, DesOPT.OptLevel FROM Designation Des LEFT JOIN Levels DesOPT ON DesOPT.DesignationID = Des.DesignationID " +
                "WHERE Des.OrgID = @p0 AND (@p1 = '' OR Des.DeptID::text = @p1) AND (NOT @p2 OR Des.StatusFlag) ORDER BY " + sSort,
                iOrgID, sDeptID ?? "", bActiveOnly);
        }
    }
}
