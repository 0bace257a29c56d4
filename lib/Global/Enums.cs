namespace AutoDCR.SWC.Global
{
    public class Enums
    {
        public enum enPersonInitials { INIT_MR = 1, INIT_MRS = 2, INIT_MS = 3, INIT_MISS = 4 }
        // The parent types of a department: the values are the DepartmentIDs of the seeded departments.
        public enum enDepartmentEnum { Administration = 1, Town_Planning = 2, Engineering = 3 }
        // Category type of a location category (listed on the location-category page); All/None: no type chosen.
        public enum enObjectCategory { None = 0, NONE = 0, Zone = 1, Ward = 2, All = -1, ALL = -1 }

        // Workflow: how far below a parent ProductClassification.GetNodesByParentId looks; what a flow is based on;
        // the state of a flow rule; the rights of a step (the captions in Config_OrgEnumConfig).
        public enum SearchRange { OneLevelTo = 1, AllLevelsTo = 2 }
        public enum WorkFlowCritirea { ProcessBased = 1 }
        public enum enWorkFlowStatus { Create = 0, Enabled = 1 }
        public enum enWorkFlowSteps { Create = 1, Review = 2, Approve = 3, Return = 4, Reject = 5, OnHold = 6, Forward = 7 }

        // Status of a document-number format; 0 (no name) marks the header copy kept when a format is published or copied.
        public enum enDocStatus { Draft = 1, Published = 2, Active = 3, DeActived = 4, Copied = 5 }

        // A document type is a product classification node (its Id); no member is named.
        public enum enDocumentType { }
    }
}
