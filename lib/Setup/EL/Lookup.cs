namespace AutoDCR.SWC.Setup.EL
{
    // Lookup values the pages store by number.
    public class Lookup
    {
        public enum HierarchyType { Department = 1 }
        // Person.Status: New when added, Existing once updated.
        public enum PersonStatus { New = 1, Existing = 2 }
    }
}
