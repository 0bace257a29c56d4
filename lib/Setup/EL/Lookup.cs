namespace AutoDCR.SWC.Setup.EL
{
    public class Lookup
    {
        public enum HierarchyType { Department = 1 }
    }
}
