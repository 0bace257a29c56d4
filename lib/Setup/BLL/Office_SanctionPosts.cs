/*
 * Lists, reads, adds, updates and deletes office sanction rows, each giving a number of posts for
 * one designation at one office. The list method has two shapes. One returns the sanctions that
 * exist, joined to their designation. The other returns every designation of the organisation,
 * left-joined to the office's sanction so that missing ones show zeros. In every filter 0 means
 * any, and sSort is spliced into the ORDER BY clause.
 */
using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class Office_SanctionPosts
    {
        // Sanctioned posts of an office (sOfficeID; "" any), of one designation (sDesignationID; "" any), sorted by sSort (aliases OS
        // and DES). bAllDesignations: every designation of the organisation (of department iDeptID when above 0), those without a
        // sanction with SanctionId 0. The other strings are passed "" by every caller: no filter.
        public List<EL.Office_SanctionPosts> GetOfficeSanctionPosts(int iOrgID, string sSanctionID, string sOfficeID, string sNoofPosts,
            string sStatus, string sSort, bool bAscending, string sDesignationID, bool bAllDesignations, int iDeptID)
        {
            // An empty string gives 0, which passes the @p1 = 0 test as no filter; a non-numeric
            // string throws here.
            int iOfficeID = sOfficeID == "" ? 0 : Convert.ToInt32(sOfficeID);
            int iDesignationID = sDesignationID == "" ? 0 : Convert.ToInt32(sDesignationID);
            string sOrder = " ORDER BY " + sSort + (bAscending ? "" : " DESC");
            // Here the designation drives the rows. For example, with designations 5 and 7 and
            // only 5 sanctioned at office 12, two rows come back. The row for 7 has SanctionId 0,
            // NoofPosts 0 and OfficeId 12, taken from @p1.
            if (bAllDesignations)
                return DataAccess.GetList<EL.Office_SanctionPosts>("SELECT isnull(OS.SanctionID, 0) AS SanctionId, DES.DesignationID AS DesignationId, " +
                    "DES.DesignationName, isnull(OS.NoofPosts, 0) AS NoofPosts, isnull(OS.OfficeId, @p1) AS OfficeId, DES.OrgID AS OrgId " +
                    "FROM Designation DES LEFT JOIN Office_SanctionPosts OS ON OS.DesignationId = DES.DesignationID AND OS.OfficeId = @p1 " +
                    "WHERE DES.OrgID = @p0 AND (@p2 <= 0 OR DES.DeptID = @p2) AND (@p3 = 0 OR DES.DesignationID = @p3)" + sOrder,
                    iOrgID, iOfficeID, iDeptID, iDesignationID);
            // Here the sanction drives the rows, so only existing sanctions appear. The inner join
            // drops any sanction without a matching designation, which lets DeptID filter through
            // DES.
            return DataAccess.GetList<EL.Office_SanctionPosts>("SELECT OS.*, DES.DesignationName FROM Office_SanctionPosts OS " +
                "INNER JOIN Designation DES ON DES.DesignationID = OS.DesignationId " +
                "WHERE OS.OrgId = @p0 AND (@p1 = 0 OR OS.OfficeId = @p1) AND (@p2 <= 0 OR DES.DeptID = @p2) AND (@p3 = 0 OR OS.DesignationId = @p3)" + sOrder,
                iOrgID, iOfficeID, iDeptID, iDesignationID);
        }

        // An empty sanction (SanctionId 0) when none is found.
        public EL.Office_SanctionPosts GetOfficeSanctionPostByID(int iSanctionID)
        {
            // The left join keeps a sanction even without its designation; DesignationName then
            // comes back null.
            foreach (EL.Office_SanctionPosts os in DataAccess.GetList<EL.Office_SanctionPosts>("SELECT OS.*, DES.DesignationName FROM Office_SanctionPosts OS " +
                "LEFT JOIN Designation DES ON DES.DesignationID = OS.DesignationId WHERE OS.SanctionID = @p0", iSanctionID))
                return os;
            return new EL.Office_SanctionPosts();
        }

        public void CreateOfficeSanctionPosts(EL.Office_SanctionPosts el)
        {
            // The generated SanctionID is written back into the entity.
            el.SanctionId = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Office_SanctionPosts (OfficeId, DesignationId, NoofPosts, OrgId, CreatedOn, ModifiedOn) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5) RETURNING SanctionID", el.OfficeId, el.DesignationId, el.NoofPosts, el.OrgId, el.CreatedOn, el.ModifiedOn));
        }

        public void UpdateOfficeSanctionPost(EL.Office_SanctionPosts el)
        {
            // OrgId and CreatedOn are left as they are.
            DataAccess.Execute("UPDATE Office_SanctionPosts SET OfficeId = @p1, DesignationId = @p2, NoofPosts = @p3, ModifiedOn = @p4 WHERE SanctionID = @p0",
                el.SanctionId, el.OfficeId, el.DesignationId, el.NoofPosts, el.ModifiedOn);
        }

        public void DeleteOfficeSanctionPost(int iSanctionID)
        {
            DataAccess.Execute("DELETE FROM Office_SanctionPosts WHERE SanctionID = @p0", iSanctionID);
        }
    }
}
