using System;
using System.Collections.Generic;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    // Offices and locations (table Record$Location); R$LOPT is the location's category, OptLevel its level.
    public class VRecordLocation
    {
        private const string SelectLocation = "SELECT Loc.*, isnull(D.DepartmentName, '') AS DeptName, PL.LocationName AS ParentLocationName " +
            "FROM Record$Location Loc LEFT JOIN Department D ON D.DepartmentID = Loc.DeptID " +
            "LEFT JOIN Record$Location PL ON PL.LocationID = Loc.ParentLocationID " +
            "LEFT JOIN ObjectCategory R$LOPT ON R$LOPT.CategoryID = Loc.LocationType ";

        // Locations of the organisation. sLocationType: category id(s) "1,2" ("" or 0: any); enGroupType: offices (OFFICE, Post,
        // Organisation), locations (LOCATION, WardOrZone) or both (NULL, All); iDeptID 0 or less: any department; sSort is the
        // ORDER BY text. The other arguments (and the category type) are not filters.
        public List<EL.VRecordLocation> GetLocations(int iOrgID, string sLocationID, string sLocationType, EL.VRecordLocation.GROUP_TYPE enGroupType,
            string sLocationName, string sOfficeCode, bool bActiveOnly, string sParentLocationID, string sLocationMappingID, string sSort,
            bool bAscending, string sDeptIDs, bool bWithChild, string sStatus, int iDeptID, Enums.enObjectCategory enCategoryType)
        {
            int iGroupType = enGroupType == EL.VRecordLocation.GROUP_TYPE.OFFICE || enGroupType == EL.VRecordLocation.GROUP_TYPE.LOCATION ? (int)enGroupType : 0;
            int[] types = DataAccess.IdList(sLocationType);
            return DataAccess.GetList<EL.VRecordLocation>(SelectLocation +
                "WHERE Loc.OrgID = @p0 AND (cardinality(@p1) = 0 OR Loc.LocationType = ANY(@p1)) AND (@p2 = 0 OR Loc.GroupType = @p2) " +
                "AND (@p3 <= 0 OR Loc.DeptID = @p3) ORDER BY " + sSort + (bAscending ? "" : " DESC"), iOrgID, types, iGroupType, iDeptID);
        }

        // An empty location (LocationID 0) when none is found.
        public EL.VRecordLocation GetLocationById(int iLocationID, string sStatus)
        {
            foreach (EL.VRecordLocation l in DataAccess.GetList<EL.VRecordLocation>(SelectLocation + "WHERE Loc.LocationID = @p0", iLocationID))
                return l;
            return new EL.VRecordLocation();
        }

        // The key of a state, district, taluka ... combination: the ids as given, one after another.
        public string GetLocationMappingID(string sState, string sDistrict, string sTaluka, string sCircle, string sVillage, string sZone,
            string sWard, string sSector, string sPlot, string s10, string s11, string s12)
        {
            return string.Concat(sState, sDistrict, sTaluka, sCircle, sVillage, sZone, sWard, sSector, sPlot, s10, s11, s12);
        }

        public DataSet GetLocationsOfMappingID(string sLocationMappingID)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(DataAccess.GetTable("SELECT * FROM Record$Location WHERE LocationMappingID = @p0 ORDER BY LocationName", sLocationMappingID));
            return ds;
        }

        // Refused (VErr) when the name is empty or another location of the same category in the organisation has it.
        private bool Check(EL.VRecordLocation el)
        {
            el.VErr = null;
            if (string.IsNullOrEmpty(el.LocationName))
                el.VErr = new EL.ValidationError("Name is required.");
            else if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM Record$Location WHERE OrgID = @p0 AND LocationType = @p1 " +
                "AND lower(LocationName) = lower(@p2) AND LocationID <> @p3", el.OrgID, (int)el.LocationType, el.LocationName, el.LocationID)) > 0)
                el.VErr = new EL.ValidationError(el.LocationName + " already exists.");
            return el.VErr == null;
        }

        public void CreateLocation(EL.VRecordLocation el)
        {
            if (!Check(el))
                return;
            el.LocationID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO Record$Location (LocationName, OfficeCode, LocationType, ParentLocationID, " +
                "LocationMappingID, GroupType, DeptID, OrgID, Status, CreatedOn, ModifiedOn, CreatedOfficeId) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11) RETURNING LocationID",
                el.LocationName, el.OfficeCode, (int)el.LocationType, el.ParentLocationID, el.LocationMappingID, (int)el.GroupType, el.DeptID,
                el.OrgID, (int)el.Status, el.CreatedOn, el.ModifiedOn, el.CreatedOfficeId));
        }

        public void UpdateLocation(EL.VRecordLocation el)
        {
            if (!Check(el))
                return;
            DataAccess.Execute("UPDATE Record$Location SET LocationName = @p1, OfficeCode = @p2, LocationType = @p3, ParentLocationID = @p4, " +
                "LocationMappingID = @p5, GroupType = @p6, DeptID = @p7, Status = @p8, ModifiedOn = @p9 WHERE LocationID = @p0",
                el.LocationID, el.LocationName, el.OfficeCode, (int)el.LocationType, el.ParentLocationID, el.LocationMappingID, (int)el.GroupType,
                el.DeptID, (int)el.Status, el.ModifiedOn);
        }

        // Sets el.StatusFlag on the locations whose ids are listed ("1,2,"); false when none was found.
        public bool SetStatus(EL.VRecordLocation el, string sIDs)
        {
            return DataAccess.Execute("UPDATE Record$Location SET StatusFlag = @p0 WHERE LocationID = ANY(@p1)", el.StatusFlag, DataAccess.IdList(sIDs)) > 0;
        }
    }
}
