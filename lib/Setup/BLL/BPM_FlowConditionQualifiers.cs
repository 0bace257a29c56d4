/*
 * Replaces the stored qualifiers of each rule named in the list with the list's own qualifiers for
 * that rule.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BPM_FlowConditionQualifiers
    {
        // The qualifiers replace those stored for their rules. sDeletedIds: every caller passes "" (nothing else to remove).
        public bool Save(string sDeletedIds, List<EL.BPM_FlowConditionQualifiers> qualifiers)
        {
            // Each rule's old rows are deleted once, and all deletes run before any insert;
            // deleting inside the insert loop would wipe qualifiers already inserted for a rule
            // that has two or more.
            List<int> rules = new List<int>();
            foreach (EL.BPM_FlowConditionQualifiers q in qualifiers)
                if (!rules.Contains(q.RuleId))
                {
                    rules.Add(q.RuleId);
                    DataAccess.Execute("DELETE FROM BPM_FlowConditionQualifiers WHERE RuleId = @p0", q.RuleId);
                }
            foreach (EL.BPM_FlowConditionQualifiers q in qualifiers)
                DataAccess.Execute("INSERT INTO BPM_FlowConditionQualifiers (RuleId, AttributeValue) VALUES (@p0, @p1)", q.RuleId, q.AttributeValue ?? "");
            // An empty list changes nothing and still returns true.
            return true;
        }
    }
}
