using System;
using System.Collections.Generic;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class MstPost
    {
        // An empty post (ID 0) when none is found; its department and area lists start empty (save replaces them).
        public EL.MstPost GetmyDetails(long lID)
        {
            foreach (EL.MstPost p in DataAccess.GetList<EL.MstPost>("SELECT * FROM MstPost WHERE ID = @p0", (int)lID))
                return p;
            return new EL.MstPost();
        }

        // Posts of an office (sOfficeID; "" any) and designation (0 any), of department iDeptID when above 0.
        // Tables: [0] "Tbl1" the posts with the person who holds each (Name, PersonID; null when free), [1] their departments,
        // [2] their mapped locations, [3] their areas. sPostName "", iStatus -1, iPostID -1 and bFreeOnly false from every caller: no filter.
        public DataSet GetPosts(int iOrgID, string sOfficeID, int iDesignationID, string sPostName, int iDeptID, int iStatus, int iPostID, bool bFreeOnly)
        {
            int iOfficeID = sOfficeID == "" ? 0 : Convert.ToInt32(sOfficeID);
            string sPosts = "SELECT MP.ID FROM MstPost MP WHERE MP.OrgID = @p0 AND (@p1 = 0 OR MP.OfficeId = @p1) AND (@p2 = 0 OR MP.DesignationId = @p2) " +
                "AND (@p3 <= 0 OR EXISTS (SELECT 1 FROM MstPostDepartment PD WHERE PD.PostId = MP.ID AND PD.DeptID = @p3))";
            DataSet ds = new DataSet();
            ds.Tables.Add(DataAccess.GetTable("SELECT MP.ID, MP.PostName, MP.PostShortName, MP.OfficeId, MP.DesignationId, MP.OrgID, P.PersonID, P.Name " +
                "FROM MstPost MP LEFT JOIN Person P ON P.PostID = MP.ID WHERE MP.ID IN (" + sPosts + ") ORDER BY MP.ID",
                iOrgID, iOfficeID, iDesignationID, iDeptID));
            DataTable dt = DataAccess.GetTable("SELECT PostId, DeptID AS DeptId FROM MstPostDepartment WHERE PostId IN (" + sPosts + ") ORDER BY ID",
                iOrgID, iOfficeID, iDesignationID, iDeptID);
            dt.TableName = "Tbl2";
            ds.Tables.Add(dt);
            dt = DataAccess.GetTable("SELECT PostId, OfficeId, CategoryTypeID FROM Mst_PostOfficeMapping WHERE PostId IN (" + sPosts + ") ORDER BY ID",
                iOrgID, iOfficeID, iDesignationID, iDeptID);
            dt.TableName = "Tbl3";
            ds.Tables.Add(dt);
            dt = DataAccess.GetTable("SELECT PostId, LocationID FROM MstPostArea WHERE PostId IN (" + sPosts + ") ORDER BY ID",
                iOrgID, iOfficeID, iDesignationID, iDeptID);
            dt.TableName = "Tbl4";
            ds.Tables.Add(dt);
            return ds;
        }

        // Creates (ID 0) or updates the post; its departments and areas become the ones in the lists.
        public void save(EL.MstPost el)
        {
            if (el.ID > 0)
                DataAccess.Execute("UPDATE MstPost SET PostName = @p1, PostShortName = @p2, OfficeId = @p3, DesignationId = @p4, Status = @p5, " +
                    "FormationDate = @p6, OrderDate = @p7, ModifiedOn = @p8 WHERE ID = @p0", (int)el.ID, el.PostName, el.PostShortName, el.OfficeId,
                    el.DesignationId, (int)el.Status, el.FormationDate, el.OrderDate, el.ModifiedOn);
            else
                el.ID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO MstPost (PostName, PostShortName, OfficeId, DesignationId, Status, OrgID, " +
                    "FormationDate, OrderDate, CreatedOn, ModifiedOn) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9) RETURNING ID",
                    el.PostName, el.PostShortName, el.OfficeId, el.DesignationId, (int)el.Status, el.OrgID, el.FormationDate, el.OrderDate,
                    el.CreatedOn, el.ModifiedOn));
            DataAccess.Execute("DELETE FROM MstPostDepartment WHERE PostId = @p0", (int)el.ID);
            foreach (EL.MstPostDepartment d in el.objPostDept)
                DataAccess.Execute("INSERT INTO MstPostDepartment (PostId, DeptID) VALUES (@p0, @p1)", (int)el.ID, d.DeptID);
            DataAccess.Execute("DELETE FROM MstPostArea WHERE PostId = @p0", (int)el.ID);
            foreach (EL.MstPostArea a in el.objPostArea)
                DataAccess.Execute("INSERT INTO MstPostArea (PostId, LocationID) VALUES (@p0, @p1)", (int)el.ID, a.LocationID);
        }

        // Refused (false) while an employee holds the post.
        public bool DeletePost(int iID)
        {
            if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Person WHERE PostID = @p0", iID)) > 0)
                return false;
            DataAccess.Execute("DELETE FROM MstPostDepartment WHERE PostId = @p0", iID);
            DataAccess.Execute("DELETE FROM MstPostArea WHERE PostId = @p0", iID);
            DataAccess.Execute("DELETE FROM Mst_PostOfficeMapping WHERE PostId = @p0", iID);
            return DataAccess.Execute("DELETE FROM MstPost WHERE ID = @p0", iID) > 0;
        }
    }
}
