/*
 * Lists, creates, renames and activates or deactivates designations, including shared rows with
 * OrgID -1. Both list methods go through Select, which adds the department and parent names and
 * each designation's depth in the parent tree. Names must be unique within a department, not
 * across the organisation, and a refused create or update sets objEL.VErr.
 */
using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Designation
    {
        // Designations (Des) with their department's name (DeptName) and parent's name (pDesgName); DesOPT.OptLevel is the depth in the
        // parent tree (0 = top). sSortExpression is ORDER BY text over these aliases ("Des.DesignationName", "DesOPT.OptLevel").
        private const string SelectDesignation = "WITH RECURSIVE DesOPT (DesignationID, OptLevel) AS (" +
            "SELECT DesignationID, 0 FROM Designation WHERE ParentID <= 0 " +
            "UNION ALL SELECT C.DesignationID, DesOPT.OptLevel + 1 FROM Designation C JOIN DesOPT ON C.ParentID = DesOPT.DesignationID) " +
            "SELECT Des.DesignationID, Des.ParentID, PDes.DesignationName AS pDesgName, Des.DesignationName, Des.DesignationShortName, Des.DeptID, " +
            "COALESCE(Dept.DepartmentName, '') AS DeptName, Des.OrgID, Des.CadreID, Des.SysCode, Des.CreatedOn, Des.CreatedOfficeId, Des.StatusFlag, DesOPT.OptLevel " +
            "FROM Designation Des LEFT JOIN Department Dept ON Dept.DepartmentID = Des.DeptID " +
            "LEFT JOIN Designation PDes ON PDes.DesignationID = Des.ParentID LEFT JOIN DesOPT ON DesOPT.DesignationID = Des.DesignationID " +
            "WHERE Des.OrgID IN (@p0, -1)";

        private List<EL.Designation> Select(int iOrgID, int iDeptID, string sSortExpression, bool bAscending)
        {
            // The trailing keys fix the order among equal sort values. With the default ascending
            // sort, two designations named "Clerk" come out by department name, then by ID.
            string sql = SelectDesignation + (iDeptID > 0 ? " AND Des.DeptID = @p1" : "") + " ORDER BY " +
                (string.IsNullOrEmpty(sSortExpression) ? "Des.DesignationName" : sSortExpression) + (bAscending ? " ASC" : " DESC") +
                ", DeptName, Des.DesignationName, Des.DesignationID";
            return DataAccess.GetList<EL.Designation>(sql, iOrgID, iDeptID);
        }

        // sDeptID "" = every department, else only that one's. The other strings ("") and the two ints (0, -1) are what every caller
        // passes: no filter.
        public List<EL.Designation> GetDesignations(int iOrgID, string sDeptID, string s3, string s4, string s5, string s6, string s7,
            string s8, string s9, string s10, string sSortExpression, bool bAscending, int i13, int i14)
        {
            // An empty string maps to -1, which Select treats as no filter; a string that is not a
            // number makes Convert.ToInt32 throw FormatException.
            return Select(iOrgID, string.IsNullOrEmpty(sDeptID) ? -1 : Convert.ToInt32(sDeptID), sSortExpression, bAscending);
        }

        // iDeptID -1 = every department. The strings ("") and i13 (0) are what every caller passes: no filter.
        public List<EL.Designation> GetList(int iOrgID, string s2, string s3, string s4, string s5, string s6, string s7,
            string s8, string s9, string s10, string sSortExpression, bool bAscending, int i13, int iDeptID)
        {
            // Gives the same result as GetDesignations, with the department passed as a number.
            return Select(iOrgID, iDeptID, sSortExpression, bAscending);
        }

        // Refused (VErr) when the name is empty or the department has a designation of that name already.
        public int CreateDesignation(EL.Designation objEL)
        {
            // DataAccess.Unquote is applied to both names before the checks and before storing;
            // the empty test runs on its result.
            string sName = DataAccess.Unquote(objEL.DesignationName);
            if (sName == "")
            {
                objEL.VErr = new EL.ValidationError("Please enter the designation name.");
                return 0;
            }
            // The check is limited to objEL.DeptID, so the same name may exist in two departments.
            // Case is ignored on both sides, and the stored name is trimmed before the comparison.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Designation WHERE OrgID IN (@p0, -1) AND DeptID = @p1 " +
                "AND lower(trim(DesignationName)) = lower(@p2)", objEL.OrgID, objEL.DeptID, sName)) > 0)
            {
                objEL.VErr = new EL.ValidationError("Designation name already exists in this department.");
                return 0;
            }
            // StatusFlag starts true, and the new DesignationID is written back into objEL and
            // returned.
            objEL.DesignationID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Designation (ParentID, DesignationName, DesignationShortName, DeptID, OrgID, " +
                "CadreID, SysCode, CreatedOn, CreatedOfficeId, StatusFlag) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, true) RETURNING DesignationID",
                objEL.ParentID, sName, DataAccess.Unquote(objEL.DesignationShortName), objEL.DeptID, objEL.OrgID, objEL.CadreID, objEL.SysCode, objEL.CreatedOn,
                objEL.CreatedOfficeId));
            return objEL.DesignationID;
        }

        // Refused (VErr) as CreateDesignation refuses, the designation's own name aside.
        public bool UpdateDesignation(EL.Designation objEL)
        {
            string sName = DataAccess.Unquote(objEL.DesignationName);
            if (sName == "")
            {
                objEL.VErr = new EL.ValidationError("Please enter the designation name.");
                return false;
            }
            // Excluding the designation's own ID lets it keep its name; moving it to another
            // department checks the name against that department's designations.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Designation WHERE OrgID IN (@p0, -1) AND DeptID = @p1 " +
                "AND lower(trim(DesignationName)) = lower(@p2) AND DesignationID <> @p3", objEL.OrgID, objEL.DeptID, sName, objEL.DesignationID)) > 0)
            {
                objEL.VErr = new EL.ValidationError("Designation name already exists in this department.");
                return false;
            }
            // An update leaves OrgID, CadreID and StatusFlag untouched.
            return DataAccess.Execute("UPDATE Designation SET ParentID = @p1, DesignationName = @p2, DesignationShortName = @p3, DeptID = @p4, SysCode = @p5 " +
                "WHERE DesignationID = @p0", objEL.DesignationID, objEL.ParentID, sName, DataAccess.Unquote(objEL.DesignationShortName),
                objEL.DeptID, objEL.SysCode) > 0;
        }

        // sIDs: the selected designation IDs, comma-separated. Sets them active or inactive as objEL.StatusFlag says.
        public bool SetStatus(EL.Designation objEL, string sIDs)
        {
            // An empty selection is refused before any update runs.
            int[] ids = DataAccess.IdList(sIDs);
            if (ids.Length == 0)
            {
                objEL.VErr = new EL.ValidationError("Please select at least one designation.");
                return false;
            }
            // Only StatusFlag changes here; the result is true when at least one listed row is
            // updated.
            return DataAccess.Execute("UPDATE Designation SET StatusFlag = @p0 WHERE DesignationID = ANY(@p1)", objEL.StatusFlag, ids) > 0;
        }
    }
}
