namespace AutoDCR.SWC.Global
{
    public class Enums
    {
        public enum enPersonInitials { INIT_MR = 1, INIT_MRS = 2, INIT_MS = 3, INIT_MISS = 4 }

        // Category type of a location category (listed on the location-category page); All/None: no type chosen.
        public enum enObjectCategory { None = 0, NONE = 0, Zone = 1, Ward = 2, All = -1, ALL = -1 }
    }
}
