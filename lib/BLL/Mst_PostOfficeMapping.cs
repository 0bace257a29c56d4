/*
 * Keeps the locations mapped to a post in Mst_PostOfficeMapping. SaveData replaces a mapping: it
 * first deletes all rows of every post in the list, then inserts each entry through Save, which
 * writes the new ID back onto the entity. GetMappedLocations and getListPOst read one post's rows,
 * the latter with optional department, designation and office filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.BLL
{
    public class Mst_PostOfficeMapping
    {
        public DataTable GetMappedLocations(int iPostID)
        {
            return DataAccess.GetTable("SELECT PostId, CategoryTypeID, OfficeId FROM Mst_PostOfficeMapping WHERE PostId = @p0", iPostID);
        }

        // The mapping of a post (of the department, designation and office, when above 0); sStatus "" from every caller: no filter.
        public List<EL.Mst_PostOfficeMapping> getListPOst(int iDeptID, int iDesignID, int iOfficeID, string sStatus, int iPostID)
        {
            // A filter of 0 or below is off; e.g. iDeptID 0 and iDesignID 5 give the post's rows
            // with DesignId 5 from any department.
            return DataAccess.GetList<EL.Mst_PostOfficeMapping>("SELECT * FROM Mst_PostOfficeMapping WHERE PostId = @p0 AND (@p1 <= 0 OR DeptId = @p1) " +
                "AND (@p2 <= 0 OR DesignId = @p2) AND (@p3 <= 0 OR OfficeId = @p3) ORDER BY ID", iPostID, iDeptID, iDesignID, iOfficeID);
        }

        // The list replaces the earlier mapping of its post(s).
        public bool SaveData(List<EL.Mst_PostOfficeMapping> lstMapping)
        {
            try
            {
                // Distinct post IDs: entries for posts 4, 4 and 7 give {4, 7}.
                List<int> posts = new List<int>();
                foreach (EL.Mst_PostOfficeMapping el in lstMapping)
                    if (!posts.Contains(el.PostId))
                        posts.Add(el.PostId);
                // Npgsql sends the int array as a PostgreSQL array for ANY to match; an empty list
                // deletes nothing.
                DataAccess.Execute("DELETE FROM Mst_PostOfficeMapping WHERE PostId = ANY(@p0)", posts.ToArray());
                foreach (EL.Mst_PostOfficeMapping el in lstMapping)
                    Save(el);
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and the caller learns of the failure
                // through false.
                clsFunctions.ErrorLog(DateTime.Now, "AutoDCR.SWC", "Mst_PostOfficeMapping", "SaveData", ex.Message);
                return false;
            }
        }

        public void Save(EL.Mst_PostOfficeMapping el)
        {
            // RETURNING gives the new key, which is stored on the entity.
            el.ID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Mst_PostOfficeMapping (PostId, DesignId, DeptId, OfficeId, CategoryTypeID) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4) RETURNING ID", el.PostId, el.DesignId, el.DeptId, el.OfficeId, el.CategoryTypeID));
        }

        public void DeleteByPostId(int iPostID)
        {
            DataAccess.Execute("DELETE FROM Mst_PostOfficeMapping WHERE PostId = @p0", iPostID);
        }
    }
}
