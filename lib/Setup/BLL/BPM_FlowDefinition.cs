/*
 * Reads and stores workflow definitions, each tied to a module and a process. The reads share
 * SelectFlow, which adds the module and process names, and Save inserts or updates by Id.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BPM_FlowDefinition
    {
        /// <summary>
        /// Both names come from ProductClassification through LEFT JOINs, so a flow whose ModuleId
        /// or ProcessId has no match is still listed, with ''. Callers append WHERE or ORDER BY,
        /// which is why the text ends in a space.
        /// </summary>
        private const string SelectFlow = "SELECT F.*, COALESCE(M.Name, '') AS ModuleName, COALESCE(P.Name, '') AS ProcessName FROM BPM_FlowDefinition F " +
            "LEFT JOIN ProductClassification M ON M.Id = F.ModuleId LEFT JOIN ProductClassification P ON P.Id = F.ProcessId ";

        // null when there is none.
        public EL.BPM_FlowDefinition GetDetailById(int iId)
        {
            foreach (EL.BPM_FlowDefinition flow in DataAccess.GetList<EL.BPM_FlowDefinition>(SelectFlow + "WHERE F.Id = @p0", iId))
                return flow;
            return null;
        }

        public List<EL.BPM_FlowDefinition> GetWorkFlowList()
        {
            return DataAccess.GetList<EL.BPM_FlowDefinition>(SelectFlow + "ORDER BY F.Id");
        }

        // True when the module and process already have a workflow.
        public bool CheckExistingTemplate(int iModuleId, int iProcessId)
        {
            // Only existence is tested: Scalar gives null when no row matches, and a workflow of
            // the same pair under any organisation counts.
            return DataAccess.Scalar("SELECT 1 FROM BPM_FlowDefinition WHERE ModuleId = @p0 AND ProcessId = @p1", iModuleId, iProcessId) != null;
        }

        // Adds (Id 0) or updates the workflow; returns its Id.
        public int Save(EL.BPM_FlowDefinition flow)
        {
            // An update leaves OrgId and CreatedOn as stored, since only an insert writes them;
            // the new Id comes back through RETURNING Id.
            if (flow.Id > 0)
            {
                DataAccess.Execute("UPDATE BPM_FlowDefinition SET ModuleId = @p1, ProcessId = @p2, CriteriaId = @p3, ModifiedOn = @p4 WHERE Id = @p0",
                    flow.Id, flow.ModuleId, flow.ProcessId, flow.CriteriaId, flow.ModifiedOn);
                return flow.Id;
            }
            return System.Convert.ToInt32(DataAccess.Scalar("INSERT INTO BPM_FlowDefinition (OrgId, ModuleId, ProcessId, CriteriaId, CreatedOn, ModifiedOn) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5) RETURNING Id", flow.OrgId, flow.ModuleId, flow.ProcessId, flow.CriteriaId, flow.CreatedOn, flow.ModifiedOn));
        }
    }
}
