using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class RoleMapping
    {
        // The role's entitlements of the given types ("M,P,SP") under one parent (0 = top level): the left menu.
        public List<EL.RoleMapping> GetRoleMappingHirarchy(string sTypes, int iRoleId, int iDepartmentId, int iParentId)
        {
            return DataAccess.GetList<EL.RoleMapping>("SELECT E.Id, E.ParentId, E.Name, E.URL, E.Type, E.ImagePath, RM.RoleID, RM.DepartmentID " +
                "FROM Entitlement E INNER JOIN RoleMapping RM ON RM.EntitlementID = E.Id " +
                "WHERE RM.RoleID = @p0 AND RM.DepartmentID = @p1 AND E.ParentId = @p2 AND E.Type = ANY(string_to_array(@p3, ',')) " +
                "AND RM.ExecutionType = 1 ORDER BY RM.SequenceNo, E.SortOrder, E.Id", iRoleId, iDepartmentId, iParentId, sTypes);
        }

        // Every entitlement of the given types, parents before children, with the role's mapping of it (TemplateId -1 when none).
        public List<EL.RoleMapping> GetEntitlementRoleMapping(int iRoleId, int iDepartmentId, string sTypes)
        {
            return DataAccess.GetList<EL.RoleMapping>("WITH RECURSIVE T AS (SELECT Id, 1 AS Lvl FROM Entitlement WHERE ParentId = 0 " +
                "UNION ALL SELECT E.Id, T.Lvl + 1 FROM Entitlement E INNER JOIN T ON E.ParentId = T.Id) " +
                "SELECT E.Id, E.ParentId, E.Name, E.URL, E.Type, E.ImagePath, E.Tooltip, E.GroupType, E.FormControlId, E.FormControlValue, " +
                "E.UniqueId, E.ClassificationId, E.Code, @p0 AS RoleId, @p1 AS DepartmentID, COALESCE(RM.EntitlementID, -1) AS TemplateId, " +
                "COALESCE(RM.ExecutionType, E.ExecutionType) AS ExecutionType, COALESCE(RM.IsControlSelected, E.IsControlSelected) AS IsControlSelected, " +
                "COALESCE(RM.SequenceNo, E.SortOrder) AS SequenceNo " +
                "FROM T INNER JOIN Entitlement E ON E.Id = T.Id " +
                "LEFT JOIN RoleMapping RM ON RM.EntitlementID = E.Id AND RM.RoleID = @p0 AND RM.DepartmentID = @p1 " +
                "WHERE E.Type = ANY(string_to_array(@p2, ',')) ORDER BY T.Lvl, COALESCE(RM.SequenceNo, E.SortOrder), E.SortOrder, E.Id",
                iRoleId, iDepartmentId, sTypes);
        }

        public List<EL.RoleMapping> GetEntitlementRoleMapping(int iRoleId, int iDepartmentId)
        {
            return GetEntitlementRoleMapping(iRoleId, iDepartmentId, "M,P,SP,PG,F,V,O,S");
        }

        // Removes the role's mappings (the second argument is passed as 0 only: all of them).
        public bool DeleteRoleMapping(int iRoleId, int iTemplateId)
        {
            return DataAccess.Execute("DELETE FROM RoleMapping WHERE RoleID = @p0", iRoleId) > 0;
        }

        // True when the role already has a chosen entitlement of this type under this parent.
        public bool CheckIsDefaultViewSelected(int iParentId, string sType, int iRoleId)
        {
            return DataAccess.Scalar("SELECT 1 FROM RoleMapping RM INNER JOIN Entitlement E ON E.Id = RM.EntitlementID " +
                "WHERE RM.RoleID = @p0 AND E.ParentId = @p1 AND E.Type = @p2 AND RM.ExecutionType = 1 LIMIT 1", iRoleId, iParentId, sType) != null;
        }

        // Adds a mapping; returns its id (0 when not saved).
        public int SaveRoleMapping(EL.RoleMapping objRoleMapping)
        {
            return Convert.ToInt32(DataAccess.Scalar("INSERT INTO RoleMapping (RoleID, DepartmentID, EntitlementID, ParentId, ExecutionType, " +
                "IsControlSelected, SequenceNo) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) RETURNING RoleMappingID",
                objRoleMapping.RoleId, objRoleMapping.DepartmentID, objRoleMapping.TemplateId, objRoleMapping.ParentId,
                objRoleMapping.ExecutionType, objRoleMapping.IsControlSelected, objRoleMapping.SequenceNo));
        }

        // Points each mapping of the role at the mapping of its entitlement's parent (0 at the top).
        public bool UpdateEntParentId(int iRoleId)
        {
            return DataAccess.Execute("UPDATE RoleMapping RM SET ParentId = COALESCE((SELECT P.RoleMappingID FROM RoleMapping P " +
                "INNER JOIN Entitlement E ON E.ParentId = P.EntitlementID WHERE E.Id = RM.EntitlementID AND P.RoleID = RM.RoleID " +
                "ORDER BY P.RoleMappingID LIMIT 1), 0) WHERE RM.RoleID = @p0", iRoleId) > 0;
        }
    }
}
