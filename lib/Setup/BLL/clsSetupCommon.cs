using System;
using System.Data;
using System.Text.RegularExpressions;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public static class clsSetupCommon
    {
        // Runs SQL that the pages give as written; SQL Server's [name] quoting becomes a plain name.
        public static DataTable GetCommonSql(string sSql)
        {
            return DataAccess.GetTable(Regex.Replace(sSql, @"\[(\w+)\]", "$1"));
        }

        // The lookup values (Name, EnumId) of one kind of proposal master.
        public static DataTable GetMst_ProposalMasterValues(EL.ProposalMaster.enProposalMaster enType)
        {
            return DataAccess.GetTable("SELECT Name, EnumID AS EnumId FROM Mst_ProposalMaster WHERE EnumType = @p0 ORDER BY EnumID", (int)enType);
        }

        // The Code of a product classification node (a process or document), "" when there is none.
        public static string GetProductclassificationCode(int iId)
        {
            return Convert.ToString(DataAccess.Scalar("SELECT Code FROM ProductClassification WHERE Id = @p0", iId));
        }
    }
}
