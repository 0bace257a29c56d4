using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class RoleMapping
    {
        // The role's entitlements of the given types ("M,P,SP") under one parent (0 = top level).
        public List<EL.RoleMapping> GetRoleMappingHirarchy(string sTypes, int iRoleId, int iDepartmentId, int iParentId)
        {
            return DataAccess.GetList<EL.RoleMapping>("SELECT E.Id, E.ParentId, E.Name, E.URL, E.Type, E.ImagePath, RM.RoleID, RM.DepartmentID " +
                "FROM Entitlement E INNER JOIN RoleMapping RM ON RM.EntitlementID = E.Id " +
                "WHERE RM.RoleID = @p0 AND RM.DepartmentID = @p1 AND E.ParentId = @p2 AND E.Type = ANY(string_to_array(@p3, ',')) " +
                "ORDER BY E.SortOrder, E.Id", iRoleId, iDepartmentId, iParentId, sTypes);
        }
    }
}
