/*
 * Lists, creates, renames and activates or deactivates an organisation's departments. Rows with
 * OrgID -1 are shared: they appear in every organisation's list and take part in its name checks.
 * When create or update refuses, it sets objEL.VErr and returns 0 or false, so callers must check
 * VErr.
 */
using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Department
    {
        // The departments of the organisation (and the shared ones, OrgID -1), with the parent's name.
        // sDepartmentID "" = every department, else only that one; sParentID "" = any parent, else the children of that one.
        // The other strings are passed "" by every caller: no filter. sSortExpression is ORDER BY text over the aliases below (e.g. "DeptName").
        public List<EL.Department> GetDepartments(int iOrgID, string sDepartmentID, string s3, string s4, string s5, string s6, string s7,
            string sParentID, string s9, string sSortExpression, bool bAscending, string s12)
        {
            // Each filter appends its value so that its placeholder is the list size minus one;
            // with both filters, the department is @p1 and the parent @p2.
            List<object> values = new List<object> { iOrgID };
            // DepartmentName is selected twice because DeptName is the alias the default sort
            // uses; ParentName is null when no parent row matches.
            string sql = "SELECT D.DepartmentID, D.ParentID, PD.DepartmentName AS ParentName, D.DepartmentName, D.DepartmentName AS DeptName, " +
                "D.DepartmentCode, D.DepartmentType, D.OrgID, D.Status, D.StatusFlag, D.CreatedOn, D.CreatedOfficeID, D.CreatedByClsID, D.CreatedByID " +
                "FROM Department D LEFT JOIN Department PD ON PD.DepartmentID = D.ParentID WHERE D.OrgID IN (@p0, -1)";
            if (!string.IsNullOrEmpty(sDepartmentID))
            {
                // Convert.ToInt32 throws FormatException for text that is not a number, such as
                // "abc".
                values.Add(Convert.ToInt32(sDepartmentID));
                sql += " AND D.DepartmentID = @p" + (values.Count - 1);
            }
            if (!string.IsNullOrEmpty(sParentID))
            {
                values.Add(Convert.ToInt32(sParentID));
                sql += " AND D.ParentID = @p" + (values.Count - 1);
            }
            // DepartmentID is the last key, so rows with equal sort values keep a fixed order.
            // Example: "" with bAscending false gives ORDER BY DeptName DESC, D.DepartmentID.
            sql += " ORDER BY " + (string.IsNullOrEmpty(sSortExpression) ? "DeptName" : sSortExpression) + (bAscending ? " ASC" : " DESC") + ", D.DepartmentID";
            return DataAccess.GetList<EL.Department>(sql, values.ToArray());
        }

        // Refused (VErr) when the name is empty or another department of the organisation has it already.
        public int CreateDepartment(EL.Department objEL)
        {
            // The trimmed name is the one checked and stored, and null counts as empty.
            string sName = (objEL.DepartmentName ?? "").Trim();
            if (sName == "")
            {
                objEL.VErr = new EL.ValidationError("Please enter the department name.");
                return 0;
            }
            // Case and surrounding spaces are ignored, so " sales " collides with a stored "Sales"
            // in this organisation or in a shared row.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Department WHERE OrgID IN (@p0, -1) AND lower(trim(DepartmentName)) = lower(@p1)",
                objEL.OrgID, sName)) > 0)
            {
                objEL.VErr = new EL.ValidationError("Department name already exists.");
                return 0;
            }
            // StatusFlag is always stored true on create, and the new DepartmentID from RETURNING
            // is written back into objEL.
            objEL.DepartmentID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Department (ParentID, DepartmentName, DepartmentCode, DepartmentType, OrgID, " +
                "Status, StatusFlag, CreatedOn, CreatedOfficeID, CreatedByClsID, CreatedByID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, true, @p6, @p7, @p8, @p9) " +
                "RETURNING DepartmentID", objEL.ParentID, sName, objEL.DepartmentCode, (short)objEL.DepartmentType, objEL.OrgID, (short)objEL.Status,
                objEL.CreatedOn, objEL.CreatedOfficeID, (short)objEL.CreatedByClsID, objEL.CreatedByID));
            return objEL.DepartmentID;
        }

        // Refused (VErr) as CreateDepartment refuses, the department's own name aside.
        public bool UpdateDepartment(EL.Department objEL)
        {
            string sName = (objEL.DepartmentName ?? "").Trim();
            if (sName == "")
            {
                objEL.VErr = new EL.ValidationError("Please enter the department name.");
                return false;
            }
            // Excluding the department's own ID lets it keep its current name.
            if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Department WHERE OrgID IN (@p0, -1) AND lower(trim(DepartmentName)) = lower(@p1) " +
                "AND DepartmentID <> @p2", objEL.OrgID, sName, objEL.DepartmentID)) > 0)
            {
                objEL.VErr = new EL.ValidationError("Department name already exists.");
                return false;
            }
            // Only parent, name and code change here; the modifier columns take objEL.CreatedByID
            // and CreatedByClsID.
            return DataAccess.Execute("UPDATE Department SET ParentID = @p1, DepartmentName = @p2, DepartmentCode = @p3, ModifiedOn = now(), " +
                "ModifiedByID = @p4, ModifiedByClsID = @p5 WHERE DepartmentID = @p0", objEL.DepartmentID, objEL.ParentID, sName,
                objEL.DepartmentCode, objEL.CreatedByID, (short)objEL.CreatedByClsID) > 0;
        }

        // sIDs: the selected department IDs, comma-separated. Sets them active or inactive as objEL.StatusFlag says.
        public bool SetStatus(EL.Department objEL, string sIDs)
        {
            int[] ids = DataAccess.IdList(sIDs);
            if (ids.Length == 0)
            {
                objEL.VErr = new EL.ValidationError("Please select at least one department.");
                return false;
            }
            // Status follows StatusFlag (true stores ACTIVE, false INACTIVE); the result is true
            // when at least one listed row is updated.
            return DataAccess.Execute("UPDATE Department SET StatusFlag = @p0, Status = @p1, ModifiedOn = now(), ModifiedByID = @p2, ModifiedByClsID = @p3 " +
                "WHERE DepartmentID = ANY(@p4)", objEL.StatusFlag, (short)(objEL.StatusFlag ? EL.StatusFlag.ACTIVE : EL.StatusFlag.INACTIVE),
                objEL.ModifiedByID, (short)objEL.ModifiedByClsID, ids) > 0;
        }
    }
}
