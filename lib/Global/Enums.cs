namespace AutoDCR.SWC.Global
{
    public class Enums
    {
        public enum enPersonInitials { INIT_MR = 1, INIT_MRS = 2, INIT_MS = 3, INIT_MISS = 4 }
        // The parent types of a department: the values are the DepartmentIDs of the seeded departments.
        public enum enDepartmentEnum { Administration = 1, Town_Planning = 2, Engineering = 3 }
    }
}
