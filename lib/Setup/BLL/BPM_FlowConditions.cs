/*
 * Stores and reads workflow rules, each tied to a template by TemplateId, and removes a rule
 * together with the steps and qualifiers that point at it by RuleId. Save and Delete work by Id,
 * and the single-field updates report whether a row changed.
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BPM_FlowConditions
    {
        // Adds (Id 0) or updates the rule; returns its Id.
        public int Save(EL.BPM_FlowConditions rule)
        {
            // Any Id above 0 updates and returns that Id, even when no row has it; 0 or below
            // inserts, and the Id from RETURNING becomes the result.
            if (rule.Id > 0)
            {
                // A null Rules or RuleText is stored as '', and IsActive is cast to short for its
                // column.
                DataAccess.Execute("UPDATE BPM_FlowConditions SET TemplateId = @p1, Rules = @p2, RuleText = @p3, NoOfSteps = @p4, Status = @p5, IsActive = @p6 WHERE Id = @p0",
                    rule.Id, rule.TemplateId, rule.Rules ?? "", rule.RuleText ?? "", rule.NoOfSteps, rule.Status, (short)rule.IsActive);
                return rule.Id;
            }
            return System.Convert.ToInt32(DataAccess.Scalar("INSERT INTO BPM_FlowConditions (TemplateId, Rules, RuleText, NoOfSteps, Status, IsActive) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5) RETURNING Id", rule.TemplateId, rule.Rules ?? "", rule.RuleText ?? "", rule.NoOfSteps, rule.Status, (short)rule.IsActive));
        }

        // null when there is none.
        public EL.BPM_FlowConditions GetDetailByRuleId(int iRuleId)
        {
            // Returns the first row the query gives and falls through to null when there is none.
            foreach (EL.BPM_FlowConditions rule in DataAccess.GetList<EL.BPM_FlowConditions>("SELECT * FROM BPM_FlowConditions WHERE Id = @p0", iRuleId))
                return rule;
            return null;
        }

        // The rules of a workflow; iRuleId -1 = all of them.
        public List<EL.BPM_FlowConditions> GetTemplateFlowConditionList(int iTemplateId, int iRuleId)
        {
            // With @p1 = -1 the Id test is always true, so every rule of the template is listed;
            // otherwise the rule comes back only if it belongs to the template. For example, (5,
            // 12) returns rule 12 only when its TemplateId is 5.
            return DataAccess.GetList<EL.BPM_FlowConditions>("SELECT * FROM BPM_FlowConditions WHERE TemplateId = @p0 AND (@p1 = -1 OR Id = @p1) ORDER BY Id",
                iTemplateId, iRuleId);
        }

        // Removes the rule with its steps and qualifiers.
        public bool Delete(int iRuleId)
        {
            // Steps and qualifiers are removed first so that no row is left pointing at a removed
            // rule; the result reflects only the rule row's own delete.
            DataAccess.Execute("DELETE FROM BPM_TemplateFlowSteps WHERE RuleId = @p0", iRuleId);
            DataAccess.Execute("DELETE FROM BPM_FlowConditionQualifiers WHERE RuleId = @p0", iRuleId);
            return DataAccess.Execute("DELETE FROM BPM_FlowConditions WHERE Id = @p0", iRuleId) > 0;
        }

        public bool UpdateFlowStep(int iRuleId, int iNoOfSteps)
        {
            return DataAccess.Execute("UPDATE BPM_FlowConditions SET NoOfSteps = @p1 WHERE Id = @p0", iRuleId, iNoOfSteps) > 0;
        }

        public bool UpdateStatus(int iRuleId, int iStatus)
        {
            return DataAccess.Execute("UPDATE BPM_FlowConditions SET Status = @p1 WHERE Id = @p0", iRuleId, iStatus) > 0;
        }

        // True when the workflow has a rule with this condition. An empty condition only counts when bMatchEmpty is set.
        public bool CheckDuplicateRules(int iTemplateId, string sRules, bool bMatchEmpty)
        {
            sRules = (sRules ?? "").Trim();
            // Example: "  " trims to "", and with bMatchEmpty false the method returns false
            // without querying; with it true, a rule whose trimmed Rules is '' matches.
            if (sRules == "" && !bMatchEmpty)
                return false;
            // Both sides are trimmed, so " A=1 " matches a stored "A=1"; Scalar gives null when no
            // row matches.
            return DataAccess.Scalar("SELECT 1 FROM BPM_FlowConditions WHERE TemplateId = @p0 AND trim(Rules) = @p1", iTemplateId, sRules) != null;
        }
    }
}
