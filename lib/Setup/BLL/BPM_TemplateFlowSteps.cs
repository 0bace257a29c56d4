/*
 * Stores, deletes and lists the steps of a workflow rule; each step names a designation and the
 * actions it may take (create, send for review, approve, return, reject, hold, forward).
 */
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class BPM_TemplateFlowSteps
    {
        // Adds the steps with Id 0 and updates the others.
        public bool Save(List<EL.BPM_TemplateFlowSteps> steps)
        {
            foreach (EL.BPM_TemplateFlowSteps s in steps)
            {
                // One array serves both statements: the update uses Id as @p0, while the insert
                // starts at @p1 and ignores @p0. The action flags are cast to short for their
                // columns.
                object[] values = { s.Id, s.RuleId, s.StepNo, s.DesignationId, (short)s.CanCreate, (short)s.CanSendReview, (short)s.CanApprove,
                    (short)s.CanReturn, (short)s.CanReject, (short)s.CanKeepOnHold, (short)s.CanForward };
                // Steps are written one at a time in list order; the method returns true whenever
                // the loop finishes, an empty list included.
                if (s.Id > 0)
                    DataAccess.Execute("UPDATE BPM_TemplateFlowSteps SET RuleId = @p1, StepNo = @p2, DesignationId = @p3, CanCreate = @p4, CanSendReview = @p5, " +
                        "CanApprove = @p6, CanReturn = @p7, CanReject = @p8, CanKeepOnHold = @p9, CanForward = @p10 WHERE Id = @p0", values);
                else
                    DataAccess.Execute("INSERT INTO BPM_TemplateFlowSteps (RuleId, StepNo, DesignationId, CanCreate, CanSendReview, CanApprove, CanReturn, CanReject, " +
                        "CanKeepOnHold, CanForward) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)", values);
            }
            return true;
        }

        public bool Delete(int iId)
        {
            return DataAccess.Execute("DELETE FROM BPM_TemplateFlowSteps WHERE Id = @p0", iId) > 0;
        }

        // The steps of a rule in order. iDesignationId -1 and bCanCreateOnly false (what every caller passes) filter nothing.
        public List<EL.BPM_TemplateFlowSteps> GetTemplateFlowStepsList(int iRuleId, int iDesignationId, bool bCanCreateOnly)
        {
            // bCanCreateOnly true keeps only steps with CanCreate = 1. Id breaks ties, so two
            // steps both numbered 2 come out in Id order.
            return DataAccess.GetList<EL.BPM_TemplateFlowSteps>("SELECT * FROM BPM_TemplateFlowSteps WHERE RuleId = @p0 " +
                "AND (@p1 = -1 OR DesignationId = @p1) AND (NOT @p2 OR CanCreate = 1) ORDER BY StepNo, Id", iRuleId, iDesignationId, bCanCreateOnly);
        }
    }
}
