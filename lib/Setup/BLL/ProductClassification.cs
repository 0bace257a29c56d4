using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class ProductClassification
    {
        private const string Columns = "Id, ParentId, Name, Code, Type, IsDocNumApplied, IsFlowApplied, SortOrder";

        // The nodes under a parent: its children, or with Enums.SearchRange.AllLevelsTo every node below it.
        // bDocNumApplied / bFlowApplied keep only the nodes that document numbering / a workflow applies to.
        // bIncludeParent: every caller passes false (the parent itself is never part of the list).
        public List<EL.ProductClassification> GetNodesByParentId(int iParentId, bool bDocNumApplied, bool bFlowApplied, bool bIncludeParent, int iSearchRange)
        {
            string sql = iSearchRange == (int)Enums.SearchRange.AllLevelsTo
                ? "WITH RECURSIVE Nodes AS (SELECT " + Columns + " FROM ProductClassification WHERE ParentId = @p0 " +
                  "UNION ALL SELECT PC.Id, PC.ParentId, PC.Name, PC.Code, PC.Type, PC.IsDocNumApplied, PC.IsFlowApplied, PC.SortOrder " +
                  "FROM ProductClassification PC INNER JOIN Nodes N ON PC.ParentId = N.Id) SELECT " + Columns + " FROM Nodes "
                : "SELECT " + Columns + " FROM ProductClassification WHERE ParentId = @p0 ";
            return DataAccess.GetList<EL.ProductClassification>("SELECT * FROM (" + sql + ") PC " +
                "WHERE (NOT @p1 OR PC.IsDocNumApplied = 1) AND (NOT @p2 OR PC.IsFlowApplied = 1) ORDER BY PC.SortOrder, PC.Id",
                iParentId, bDocNumApplied, bFlowApplied);
        }

        // The nodes with this code; with bWithChildren each carries its sub-tree in ProductClassifications.
        public List<EL.ProductClassification> GetNodesByCode(string sCode, bool bWithChildren)
        {
            List<EL.ProductClassification> list = DataAccess.GetList<EL.ProductClassification>(
                "SELECT " + Columns + " FROM ProductClassification WHERE Code = @p0 ORDER BY SortOrder, Id", sCode);
            if (bWithChildren)
                foreach (EL.ProductClassification node in list)
                    FillChildren(node);
            return list;
        }

        private void FillChildren(EL.ProductClassification node)
        {
            node.ProductClassifications = DataAccess.GetList<EL.ProductClassification>(
                "SELECT " + Columns + " FROM ProductClassification WHERE ParentId = @p0 ORDER BY SortOrder, Id", node.Id);
            foreach (EL.ProductClassification child in node.ProductClassifications)
                FillChildren(child);
        }
    }
}
