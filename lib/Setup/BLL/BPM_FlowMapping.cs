using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BPM_FlowMapping
    {
        // True when a transaction of the unit of work, module and process follows the rule.
        public bool CheckTemplateInUse(int iRuleId, int iUnitOfWorkId, int iModuleId, int iProcessId)
        {
            return DataAccess.Scalar("SELECT 1 FROM BPM_FlowMapping WHERE RuleId = @p0 AND UnitOfWorkId = @p1 AND ModuleId = @p2 AND ProcessId = @p3",
                iRuleId, iUnitOfWorkId, iModuleId, iProcessId) != null;
        }
    }
}
