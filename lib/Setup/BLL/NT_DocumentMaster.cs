using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using AutoDCR.SWC.Global;
using DM = AutoDCR.SWC.Setup.EL.NT_DocumentMaster;

namespace AutoDCR.SWC.Setup.BLL
{
    public class NT_DocumentMaster
    {
        public List<EL.NT_DocumentMaster> GetDocumentList()
        {
            return DataAccess.GetList<EL.NT_DocumentMaster>(
                "SELECT DocumentID, DocumentName FROM NT_DocumentMaster WHERE StatusFlag ORDER BY SortID, DocumentName");
        }

        // The document checklist: with lProposalID > 0 the documents of that proposal (with its isApplied, IsActivated and
        // ValidateRemarks), else every document that fits. CaseType, issuing department and group None/All/ALL take all.
        // bValidateRemarks gives the proposal's verification remark of each document. The other flags and numbers are
        // passed with the same value by every caller and filter nothing. sSort is ORDER BY text over the NTDM columns.
        public DataTable GetDocumentCheckList(DM.CaseType enCaseType, DM.enDocumentType enDocType, long lProposalID, DM.enIssueDept enIssueDept,
            bool b5, int i6, DM.DocumentGroup enGroup, int i8, string sSort, SortDirection enSortDir, bool bValidateRemarks, bool b12,
            int i13, bool b14, bool b15, bool b16, bool b17, int i18, string s19, bool b20, bool b21, bool b22, int i23, bool b24)
        {
            string sql = "SELECT NTDM.DocumentID, NTDM.DocumentName, NTDM.DocDescription, NTDM.Status, NTDM.TypeOfForm, NTDM.FormPath, " +
                "NTDM.OtherLang_Name, NTDM.DocumentType, NTDM.DocumentGroupID, NTDM.SortID, NTDM.DeptID, NTDM.Type, NTDM.SubType, " +
                "coalesce(PD.IsApplied, 0) AS isApplied, coalesce(PD.IsActivated, 0) AS IsActivated, " +
                "CASE WHEN @p5 THEN coalesce(PD.ValidateRemarks, '') ELSE '' END AS ValidateRemarks " +
                "FROM NT_DocumentMaster NTDM LEFT JOIN NT_ProposalDocument PD ON PD.DocumentID = NTDM.DocumentID AND PD.ProposalID = @p0 " +
                "WHERE NTDM.StatusFlag AND NTDM.DocCategory = @p1 AND (@p0 <= 0 OR PD.ProposalID IS NOT NULL) " +
                "AND (@p2 <= 0 OR NTDM.CaseType = @p2) AND (@p3 <= 0 OR NTDM.IssueDept = @p3) AND (@p4 <= 0 OR NTDM.DocumentGroupID = @p4)";
            if (!string.IsNullOrEmpty(sSort) && sSort.Trim() != "")
                sql += " ORDER BY " + sSort + (enSortDir == SortDirection.Descending ? " DESC" : " ASC");
            return DataAccess.GetTable(sql, lProposalID, (int)enDocType, (int)enCaseType, (int)enIssueDept, (int)enGroup, bValidateRemarks);
        }
    }
}
