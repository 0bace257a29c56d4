/*
 * Maintains the Role rows of an organisation: the name check, adding or updating, the lists and
 * the default landing page. The DeptID column travels through the entity's CreatedOfficeId
 * property in both directions. Each write reports success as more than zero affected rows.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Role
    {
        private const string SelectRole = "SELECT R.RoleID, R.RoleName, R.Remarks, R.OrgID, R.DeptID AS CreatedOfficeId, R.CreatedOn, " +
            "COALESCE(D.DepartmentName, '') AS DeptName FROM Role R LEFT JOIN Department D ON D.DepartmentID = R.DeptID ";

        // True when another role of the organisation already has this name (names compare without case).
        public bool DuplicateName(int iOrgID, string sRoleName, int iRoleID)
        {
            // Excluding iRoleID lets an update keep its own name, and 0 suits a new role. The name
            // is trimmed here and on save, so " Admin " and "admin" clash.
            return DataAccess.Scalar("SELECT 1 FROM Role WHERE OrgID = @p0 AND lower(RoleName) = lower(@p1) AND RoleID <> @p2",
                iOrgID, sRoleName.Trim(), iRoleID) != null;
        }

        // Adds the role, or updates it when RoleID is set.
        public bool CreateRole(EL.Role objRole)
        {
            // The OrgID condition in the UPDATE means a role of another organisation is not
            // changed, and false is returned.
            if (objRole.RoleID > 0)
                return DataAccess.Execute("UPDATE Role SET RoleName = @p1, Remarks = @p2, DeptID = @p3 WHERE RoleID = @p0 AND OrgID = @p4",
                    objRole.RoleID, objRole.RoleName.Trim(), objRole.Remarks, objRole.CreatedOfficeId, objRole.OrgID) > 0;
            return DataAccess.Execute("INSERT INTO Role (RoleName, Remarks, DeptID, OrgID, CreatedOn) VALUES (@p0, @p1, @p2, @p3, @p4)",
                objRole.RoleName.Trim(), objRole.Remarks, objRole.CreatedOfficeId, objRole.OrgID, objRole.CreatedOn) > 0;
        }

        public List<EL.Role> GetAllRoles(int iOrgID)
        {
            // Roles without a department get an empty DeptName and so sort ahead of the named
            // departments.
            return DataAccess.GetList<EL.Role>(SelectRole + "WHERE R.OrgID = @p0 ORDER BY DeptName, R.RoleName", iOrgID);
        }

        public List<EL.Role> GetDeptRoles(int iDeptID)
        {
            return DataAccess.GetList<EL.Role>(SelectRole + "WHERE R.DeptID = @p0 ORDER BY R.RoleName", iDeptID);
        }

        // The page a user of the role sees first after signing in.
        public bool UpdateDefaultURL(int iRoleID, string sURL, string sName)
        {
            return DataAccess.Execute("UPDATE Role SET DefaultURL = @p1, DefaultURLName = @p2 WHERE RoleID = @p0", iRoleID, sURL, sName) > 0;
        }
    }
}
