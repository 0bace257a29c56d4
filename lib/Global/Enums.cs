namespace AutoDCR.SWC.Global
{
    public class Enums
    {
        public enum enPersonInitials { INIT_MR = 1, INIT_MRS = 2, INIT_MS = 3, INIT_MISS = 4 }
    }
}
