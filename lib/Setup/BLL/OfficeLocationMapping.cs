/*
 * Reads and replaces the location mappings of offices. The mappable location types are active
 * ObjectCategory rows of the organisation or of the common set (OrgID -1). SaveData deletes every
 * existing row of the offices named in the list, then inserts the list again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class OfficeLocationMapping
    {
        // The location categories marked as mapping attribute: the lists that an office (or a post) is mapped to.
        public DataTable GetMappedLocationType(int iOrgID)
        {
            return DataAccess.GetTable("SELECT CategoryID, CategoryName FROM ObjectCategory WHERE OrgID IN (@p0, -1) AND IsMappingAttribute " +
                "AND StatusFlag ORDER BY OptLevel, CategoryName", iOrgID);
        }

        public DataTable GetMappedLocations(int iOfficeID)
        {
            return DataAccess.GetTable("SELECT OfficeID, LocationTypeID, LocationID FROM OfficeLocationMapping WHERE OfficeID = @p0", iOfficeID);
        }

        // The list replaces the earlier mapping of its office(s).
        public bool SaveData(List<EL.OfficeLocationMapping> lstMapping)
        {
            try
            {
                // Collects each office once for the delete. An empty list deletes nothing and
                // inserts nothing.
                List<int> offices = new List<int>();
                foreach (EL.OfficeLocationMapping el in lstMapping)
                    if (!offices.Contains(el.OfficeID))
                        offices.Add(el.OfficeID);
                // Deleting before inserting drops an office's old rows even for location types the
                // new list does not mention.
                DataAccess.Execute("DELETE FROM OfficeLocationMapping WHERE OfficeID = ANY(@p0)", offices.ToArray());
                foreach (EL.OfficeLocationMapping el in lstMapping)
                    DataAccess.Execute("INSERT INTO OfficeLocationMapping (OfficeID, LocationTypeID, LocationID) VALUES (@p0, @p1, @p2)",
                        el.OfficeID, el.LocationTypeID, el.LocationID);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged with its message and reported to the caller as false
                // instead of being thrown.
                clsFunctions.ErrorLog(DateTime.Now, "AutoDCR.SWC", "OfficeLocationMapping", "SaveData", ex.Message);
                return false;
            }
        }
    }
}
