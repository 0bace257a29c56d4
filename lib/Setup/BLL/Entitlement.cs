/*
 * Reads and writes rows of the Entitlement table through DataAccess, binding the trailing values
 * to positional parameters @p0, @p1 and so on. Both readers use SelectEntitlement, so they map the
 * same columns, with SortOrder renamed SequenceNo. SaveEntitlement writes SequenceNo back into
 * SortOrder. Delete removes only leaf entries, together with their RoleMapping rows, in a single
 * statement.
 */
using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Entitlement
    {
        /// <summary>
        /// The trailing space lets a caller append a WHERE clause directly. The SequenceNo alias is
        /// the name the entity property receives.
        /// </summary>
        private const string SelectEntitlement = "SELECT Id, ParentId, Name, Type, GroupType, ImagePath, Tooltip, URL, ExecutionType, FormControlId, " +
            "FormControlValue, IsControlSelected, UniqueId, ClassificationId, SortOrder AS SequenceNo, Code FROM Entitlement ";

        // The children of one entitlement (0 = top level), of the given types ("M,P,SP"; "" = every type).
        public List<EL.Entitlement> GetNodesHirarchy(string sTypes, int iParentId)
        {
            // string_to_array splits the type list on commas, so "M,P" matches Type M or P. A null
            // list becomes "", and the @p1 = '' test then admits every type.
            return DataAccess.GetList<EL.Entitlement>(SelectEntitlement +
                "WHERE ParentId = @p0 AND (@p1 = '' OR Type = ANY(string_to_array(@p1, ','))) ORDER BY SortOrder, Id", iParentId, sTypes ?? "");
        }

        // Deletes an entitlement that has no children, with its role mappings; false when nothing was deleted.
        public bool Delete(int iId)
        {
            // CTE D deletes the row only when no child points at it. M then deletes the mappings
            // of whatever D returned, so a refused delete touches no mapping. Counting D gives 1
            // or 0.
            return Convert.ToInt32(DataAccess.Scalar("WITH D AS (DELETE FROM Entitlement WHERE Id = @p0 AND NOT EXISTS " +
                "(SELECT 1 FROM Entitlement C WHERE C.ParentId = @p0) RETURNING Id), " +
                "M AS (DELETE FROM RoleMapping WHERE EntitlementID IN (SELECT Id FROM D)) SELECT count(*) FROM D", iId)) > 0;
        }

        // An empty entitlement (Id 0) when none is found.
        public EL.Entitlement GetEntitlementById(int iId)
        {
            // The method returns from the first row read, so the first match the query yields
            // wins.
            foreach (EL.Entitlement e in DataAccess.GetList<EL.Entitlement>(SelectEntitlement + "WHERE Id = @p0", iId))
                return e;
            return new EL.Entitlement();
        }

        // Adds the entitlement, or updates it when Id is set; returns its Id.
        public int SaveEntitlement(EL.Entitlement e)
        {
            // One array serves both statements. @p0 is Id and is used only in UPDATE's WHERE
            // clause, while INSERT starts at @p1. Null text fields become "" before writing.
            object[] values = { e.Id, e.ParentId, e.Name, e.Type, e.GroupType, e.ImagePath ?? "", e.Tooltip ?? "", e.URL ?? "", e.ExecutionType,
                e.FormControlId ?? "", e.FormControlValue ?? "", e.IsControlSelected, e.UniqueId ?? "", e.ClassificationId, e.SequenceNo, e.Code ?? "" };
            if (e.Id > 0)
            {
                DataAccess.Execute("UPDATE Entitlement SET ParentId = @p1, Name = @p2, Type = @p3, GroupType = @p4, ImagePath = @p5, Tooltip = @p6, " +
                    "URL = @p7, ExecutionType = @p8, FormControlId = @p9, FormControlValue = @p10, IsControlSelected = @p11, UniqueId = @p12, " +
                    "ClassificationId = @p13, SortOrder = @p14, Code = @p15 WHERE Id = @p0", values);
                return e.Id;
            }
            // RETURNING Id makes the generated key the single value that Scalar returns.
            return Convert.ToInt32(DataAccess.Scalar("INSERT INTO Entitlement (ParentId, Name, Type, GroupType, ImagePath, Tooltip, URL, ExecutionType, " +
                "FormControlId, FormControlValue, IsControlSelected, UniqueId, ClassificationId, SortOrder, Code) VALUES (@p1, @p2, @p3, @p4, @p5, " +
                "@p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15) RETURNING Id", values));
        }
    }
}
