using System;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    public class ObjectCategory
    {
        private const string SelectCategory = "SELECT ObjCat.*, isnull(D.DepartmentName, '') AS DeptName, " +
            "(SELECT P.CategoryName FROM ObjectCategory P WHERE P.CategoryID = ObjCat.ParentID) AS ParentCategoryName " +
            "FROM ObjectCategory ObjCat LEFT JOIN Department D ON D.DepartmentID = ObjCat.DeptID ";

        // Categories of the organisation (and the common ones, OrgID -1). Class, sub class, type and sub type 0, and a department
        // id of 0 or less, mean no filter; sSort is the ORDER BY text. The strings are passed "" by every caller and the category
        // type All/None/0: no filter.
        public List<EL.ObjectCategory> GetObjectCategory(int iOrgID, string sCategoryID, string sCategoryName, string sParentID,
            string sStatus, string sSort, bool bAscending, byte iClassID, byte iSubClassID, byte iTypeID, byte iSubTypeID,
            string sShortName, string sDescription, int iDeptID, Enums.enObjectCategory enCategoryType = Enums.enObjectCategory.All)
        {
            return DataAccess.GetList<EL.ObjectCategory>(SelectCategory +
                "WHERE ObjCat.OrgID IN (@p0, -1) AND (@p1 = 0 OR ObjCat.ClassID = @p1) AND (@p2 = 0 OR ObjCat.SubClassID = @p2) " +
                "AND (@p3 = 0 OR ObjCat.TypeID = @p3) AND (@p4 = 0 OR ObjCat.SubTypeID = @p4) AND (@p5 <= 0 OR ObjCat.DeptID = @p5) " +
                "ORDER BY " + sSort + (bAscending ? "" : " DESC"), iOrgID, (int)iClassID, (int)iSubClassID, (int)iTypeID, (int)iSubTypeID, iDeptID);
        }

        // An empty category (CategoryID 0) when none is found.
        public EL.ObjectCategory GetObjectCategoryByID(long lCategoryID)
        {
            foreach (EL.ObjectCategory c in DataAccess.GetList<EL.ObjectCategory>(SelectCategory + "WHERE ObjCat.CategoryID = @p0", (int)lCategoryID))
                return c;
            return new EL.ObjectCategory();
        }

        // Refused (VErr) when the name is empty or another category of the same kind in the organisation has it.
        private bool Check(EL.ObjectCategory el)
        {
            el.VErr = null;
            el.CategoryName = DataAccess.Unquote(el.CategoryName);
            el.CategoryShortName = DataAccess.Unquote(el.CategoryShortName);
            el.Description = DataAccess.Unquote(el.Description);
            if (string.IsNullOrEmpty(el.CategoryName))
                el.VErr = new EL.ValidationError("Category name is required.");
            else if (Convert.ToInt32(DataAccess.Scalar("SELECT count(*) FROM ObjectCategory WHERE OrgID = @p0 AND SubTypeID = @p1 " +
                "AND lower(CategoryName) = lower(@p2) AND CategoryID <> @p3", el.OrgID, (int)el.SubTypeID, el.CategoryName, el.CategoryID)) > 0)
                el.VErr = new EL.ValidationError("Category " + el.CategoryName + " already exists.");
            return el.VErr == null;
        }

        public void CreateObjectCategory(EL.ObjectCategory el)
        {
            if (!Check(el))
                return;
            el.CategoryID = Convert.ToInt32(DataAccess.Scalar("INSERT INTO ObjectCategory (CategoryName, CategoryShortName, Description, ParentID, " +
                "DeptID, CategoryType, ClassID, SubClassID, TypeID, SubTypeID, IsMappingAttribute, OrgID, CreatedOn, CreatedOfficeId) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13) RETURNING CategoryID",
                el.CategoryName, el.CategoryShortName, el.Description, el.ParentID, el.DeptID, (int)el.CategoryType, (int)el.ClassID,
                (int)el.SubClassID, (int)el.TypeID, (int)el.SubTypeID, el.IsMappingAttribute, el.OrgID, el.CreatedOn, el.CreatedOfficeId));
        }

        public void UpdateObjectCategory(EL.ObjectCategory el)
        {
            if (!Check(el))
                return;
            DataAccess.Execute("UPDATE ObjectCategory SET CategoryName = @p1, CategoryShortName = @p2, Description = @p3, ParentID = @p4, " +
                "DeptID = @p5, CategoryType = @p6, IsMappingAttribute = @p7 WHERE CategoryID = @p0",
                el.CategoryID, el.CategoryName, el.CategoryShortName, el.Description, el.ParentID, el.DeptID, (int)el.CategoryType,
                el.IsMappingAttribute);
        }

        // Sets el.StatusFlag on the categories whose ids are listed ("1,2,"); false (and VErr) when none was found.
        public bool SetStatus(EL.ObjectCategory el, string sIDs)
        {
            int iCount = DataAccess.Execute("UPDATE ObjectCategory SET StatusFlag = @p0 WHERE CategoryID = ANY(@p1)", el.StatusFlag, DataAccess.IdList(sIDs));
            el.VErr = iCount > 0 ? null : new EL.ValidationError("Select the category(s) first.");
            return iCount > 0;
        }
    }
}
