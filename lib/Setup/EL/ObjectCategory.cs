/*
 * Holds an office or location category with its parent and department, whose names are carried for
 * display. It also has four classification bytes, a mapping-attribute flag, an active flag and a
 * ValidationError slot.
 */
using System;

namespace AutoDCR.SWC.Setup.EL
{
    // A category of offices (SubTypeID 1) or of locations (SubTypeID 2).
    public class ObjectCategory
    {
        // The numbers that GetObjectCategory filters ClassID, SubClassID, TypeID and SubTypeID by; 0: no filter.
        public enum OBJECT_TYPE { All = 0, Entity = 6 }
        /// <summary>
        /// Like OBJECT_TYPE, each of these enums uses 0 for no filter on its column.
        /// </summary>
        public enum CATEGORY_FORMAT { All = 0, Local_Operational_GeoGraphical = 9 }
        public enum SHOW_IN { Both = 0, Document = 8 }
        public enum CATEGORY_TYPE { All = 0, Organization = 1, Location = 2 }

        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string CategoryShortName { get; set; }
        public string Description { get; set; }
        public int ParentID { get; set; }
        public string ParentCategoryName { get; set; }
        public int DeptID { get; set; }
        public string DeptName { get; set; }
        /// <summary>
        /// CategoryType uses the global enObjectCategory, not the local CATEGORY_TYPE enum declared
        /// above.
        /// </summary>
        public Global.Enums.enObjectCategory CategoryType { get; set; }
        public byte ClassID { get; set; }
        public byte SubClassID { get; set; }
        public byte TypeID { get; set; }
        public byte SubTypeID { get; set; }
        public bool IsMappingAttribute { get; set; }
        public int OrgID { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedOfficeId { get; set; }
        public bool StatusFlag { get; set; }
        public ValidationError VErr { get; set; }

        /// <summary>
        /// A new category starts active, and its category and department names start empty rather
        /// than null, so it can be shown before any lookup fills them.
        /// </summary>
        public ObjectCategory()
        {
            StatusFlag = true;
            CategoryName = "";
            DeptName = "";
        }
    }
}
