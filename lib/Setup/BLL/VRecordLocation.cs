using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    // Offices (table Record$Location); R$LOPT is the location's category, OptLevel its level.
    public class VRecordLocation
    {
        // The offices of the organisation of one group type, of one department when iDeptID is above 0; sSort is ORDER BY text.
        // The other arguments every caller passes empty or false: no filter.
        public List<EL.VRecordLocation> GetLocations(int iOrgID, string s2, string s3, EL.VRecordLocation.GROUP_TYPE enGroupType,
            string s5, string s6, bool b7, string s8, string s9, string sSort, bool bAscending, string s12, bool b13, string s14,
            int iDeptID, Enums.enObjectCategory enCategoryType)
        {
            return DataAccess.GetList<EL.VRecordLocation>("SELECT Loc.LocationID, Loc.LocationName FROM Record$Location Loc " +
                "LEFT JOIN ObjectCategory R$LOPT ON R$LOPT.CategoryID = Loc.LocationType " +
                "WHERE Loc.OrgID = @p0 AND Loc.GroupType = @p1 AND (@p2 <= 0 OR Loc.DeptID = @p2) ORDER BY " + sSort + (bAscending ? "" : " DESC"),
                iOrgID, (int)enGroupType, iDeptID);
        }
    }
}
