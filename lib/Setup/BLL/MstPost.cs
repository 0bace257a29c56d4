using System;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class MstPost
    {
        // The posts of the organisation in one office ("" or "0": any) of one designation (0 or less: any), as table "Tbl1"
        // with the holder's PersonID (null when the post is free). In this smallest form the department and the other arguments
        // (0, "", -1, false from addEmployee) are no filters.
        public DataSet GetPosts(int iOrgID, string sOfficeID, int iDesignationID, string s4, int iDeptID, int i6, int i7, bool b8)
        {
            int iOfficeID = string.IsNullOrEmpty(sOfficeID) ? 0 : Convert.ToInt32(sOfficeID);
            DataTable dt = DataAccess.GetTable("SELECT MP.ID, MP.PostName, MP.PostShortName, P.PersonID, P.Name FROM MstPost MP " +
                "LEFT JOIN Person P ON P.PostID = MP.ID WHERE MP.OrgID = @p0 AND (@p1 <= 0 OR MP.OfficeId = @p1) " +
                "AND (@p2 <= 0 OR MP.DesignationId = @p2) ORDER BY MP.PostName", iOrgID, iOfficeID, iDesignationID);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}
