/*
 * Carries the ids of a workflow's organisation, module, process and criteria, the module and
 * process names for display, and its creation and change times.
 */
using System;

namespace AutoDCR.SWC.Setup.EL
{
    // A workflow of a module and process.
    public class BPM_FlowDefinition
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public int ProcessId { get; set; }
        public string ProcessName { get; set; }
        public int CriteriaId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
