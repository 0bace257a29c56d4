/*
 * Runs the office, location and post pages through signed-in Site sessions, then asserts on the
 * returned HTML and the stored rows. Offices and posts are created in the database where a test
 * needs them. Most pages are driven by ajax events named in PostBack. Grid pages read HTML-encoded
 * XML from a hidden field, which Grid builds. Option builds regex patterns rather than literal
 * text, so those assertions use Matches. Key turns names into ids using the separator-led lists a
 * page sends for its department column.
 */
using System;
using System.Net;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // Office and location categories, offices and locations, location mapping, sanctioned posts, posts and wards.
    // Seed: location categories 1 Zone (type Zone) > 2 Ward (type Ward), office category 3 Head Office (department 1);
    // locations 1 Zone A, 2 Ward 1; office 3 Main Office; designation 1.
    public class OfficeTests
    {
        private const string Ajax = "TelerikAjaxManager1";

        private static string Unique(string prefix)
        {
            // There is no space before the suffix, so Unique("Office") gives e.g.
            // "Office3f9a0c1e", which the Posts test matches as "Office[0-9a-f]+".
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static int Int(string sql, params object[] values)
        {
            // Convert.ToInt32 accepts the 64-bit count(*) results, so assertions compare with
            // plain int literals.
            return Convert.ToInt32(Site.Scalar(sql, values));
        }

        private static int NewOffice()
        {
            // LocationType 3 and GroupType 1 match what the Office test's saved offices hold. The
            // office gets department 1 and Status 1, and its LocationID is returned.
            return Int("INSERT INTO Record$Location (LocationName, OfficeCode, LocationType, GroupType, DeptID, OrgID, Status) " +
                "VALUES (@p0, 'T', 3, 1, 1, 1, 1) RETURNING LocationID", Unique("Office"));
        }

        private static int NewPost(int officeId)
        {
            // The post has designation 1 in the given office and status 1. Its ID is returned.
            return Int("INSERT INTO MstPost (PostName, PostShortName, OfficeId, DesignationId, Status, OrgID) VALUES (@p0, 'P', @p1, 1, 1, 1) RETURNING ID",
                Unique("Post"), officeId);
        }

        // The grid's XML as the TreeGrid stand-in puts it into the hidden field (HTML-encoded).
        private static string Grid(string rows)
        {
            return WebUtility.HtmlEncode("<Grid><Body><B>" + rows + "</B></Body></Grid>");
        }

        private static string Option(string value, string text)
        {
            // value and text go into the pattern unescaped, so text may itself be a pattern such
            // as "Office[0-9a-f]+". The option text must end right before "<".
            return "<option[^>]*value=\"" + value + "\"[^>]*>" + text + "<";
        }

        // The key of a name in the page's lists of names and keys (TreeGrid's enum form: the first character is the separator).
        private static string Key(Site site, string names, string keys, string name)
        {
            string n = site.Value(names), k = site.Value(keys);
            // Both strings start with their separator. For example, names "|Administration|Town
            // Planning|Engineering" and keys "|1|2|3" give index 1 for Town Planning and key "2".
            // A name that isn't listed makes IndexOf return -1, and the lookup throws.
            return k.Substring(1).Split(k[0])[Array.IndexOf(n.Substring(1).Split(n[0]), name)];
        }

        [Fact]
        public void LocationCategory_AddUnderParent_RefusedWhenTypeIsTheParentsType()
        {
            Site site = Site.SignIn();
            site.Get("Master/officeCategory.aspx?PageFrom=1");
            // The category page lists category types as options: Ward as 2 and Zone as 1.
            Assert.Matches(Option("2", "Ward"), site.Html);
            Assert.Matches(Option("1", "Zone"), site.Html);
            // The apostrophe checks that the name is stored exactly as posted.
            string name = Unique("Cat'");
            // Here cboParentDepartment carries the category type. Type 1 under parent category 1,
            // itself a Zone, is refused and nothing is written.
            site.PostBack(Ajax, "SaveData", "txtCategoryName", name, "txtShortName", "C", "txtDescription", "d", "cboParentDepartment", "1", "cboParentCategory", "1");
            Assert.Contains("Category Type and Parent Category can not be same.", site.Html);
            Assert.Equal(0, Int("SELECT count(*) FROM ObjectCategory WHERE CategoryName = @p0", name));
            // Type 2 under parent 1 is accepted and stored with CategoryType 2 and SubTypeID 2.
            site.PostBack(Ajax, "SaveData", "txtCategoryName", name, "txtShortName", "C", "txtDescription", "d", "cboParentDepartment", "2", "cboParentCategory", "1");
            Assert.Contains("Category has been added successfully.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM ObjectCategory WHERE CategoryName = @p0 AND ParentID = 1 AND CategoryType = 2 AND SubTypeID = 2", name));
            // The same name in upper case is refused, so the check ignores case.
            site.PostBack(Ajax, "SaveData", "txtCategoryName", name.ToUpper(), "cboParentDepartment", "2", "cboParentCategory", "1");
            Assert.Contains("already exists.", site.Html);
        }

        [Fact]
        public void OfficeCategory_ParentListOfDepartment_Update_DeactivateActivate()
        {
            Site site = Site.SignIn();
            site.Get("Master/officeCategory.aspx?PageFrom=0");
            // The event named cboParentDepartment fills the parent category list for department 1.
            site.PostBack(Ajax, "cboParentDepartment", "cboParentDepartment", "1");
            Assert.Matches(Option("3", "Head Office"), site.Html);
            string name = Unique("OCat");
            site.PostBack(Ajax, "SaveData", "txtCategoryName", name, "cboParentDepartment", "1", "cboParentCategory", "3");
            Assert.Contains("Category has been added successfully.", site.Html);
            // With PageFrom=0 the row is stored with SubTypeID 1 and the chosen department.
            int id = Int("SELECT CategoryID FROM ObjectCategory WHERE CategoryName = @p0 AND DeptID = 1 AND ParentID = 3 AND SubTypeID = 1", name);
            // A non-zero hidSelectedID turns SaveData into an update of that row.
            site.PostBack(Ajax, "SaveData", "hidSelectedID", id.ToString(), "txtCategoryName", name + "x", "cboParentDepartment", "1", "cboParentCategory", "3");
            Assert.Contains("Category has been updated successfully.", site.Html);
            Assert.Equal(name + "x", Site.Scalar("SELECT CategoryName FROM ObjectCategory WHERE CategoryID = @p0", id));
            // A trailing comma in the id list is accepted.
            site.PostBack(Ajax, "DeActivate", "hidSelectedID", id + ",");
            Assert.Contains("Selected category(s) are deactivated successfully.!", site.Html);
            Assert.Equal(false, Site.Scalar("SELECT StatusFlag FROM ObjectCategory WHERE CategoryID = @p0", id));
            site.PostBack(Ajax, "Activate", "hidSelectedID", id.ToString());
            Assert.Equal(true, Site.Scalar("SELECT StatusFlag FROM ObjectCategory WHERE CategoryID = @p0", id));
        }

        [Fact]
        public void Office_ListsOfDepartment_AddUpdate_RefusesSameName_DeactivateActivate()
        {
            Site site = Site.SignIn();
            site.Get("Master/office.aspx?PageFrom=0");
            // Category 3 and office 3 share the value "3" but come from different lists, so both
            // options are checked.
            site.PostBack(Ajax, "cboParentDepartment", "cboParentDepartment", "1");
            Assert.Matches(Option("3", "Head Office"), site.Html);
            Assert.Matches(Option("3", "Main Office"), site.Html);
            string name = Unique("Ofc");
            // With parent office 3, the new row is an office (GroupType 1, LocationType 3), and it
            // appears in the office list of the response.
            site.PostBack(Ajax, "SaveData", "txtName", name, "txtOfficeCode", "C1", "cboParentDepartment", "1", "cboCategory", "3", "cboParentOffice", "3");
            Assert.Contains("Office has been Created.", site.Html);
            int id = Int("SELECT LocationID FROM Record$Location WHERE LocationName = @p0 AND GroupType = 1 AND LocationType = 3 AND ParentLocationID = 3 " +
                "AND DeptID = 1 AND OfficeCode = 'C1'", name);
            Assert.Matches(Option(id.ToString(), name), site.Html);
            site.PostBack(Ajax, "SaveData", "hidSelectedID", id.ToString(), "txtName", name, "txtOfficeCode", "C2", "cboParentDepartment", "1", "cboCategory", "3", "cboParentOffice", "3");
            Assert.Contains("Office has been Updated.", site.Html);
            Assert.Equal("C2", Site.Scalar("SELECT OfficeCode FROM Record$Location WHERE LocationID = @p0", id));
            // hidSelectedID "0" makes this a new office. Its name is taken, so it is refused even
            // though code and parent differ.
            site.PostBack(Ajax, "SaveData", "hidSelectedID", "0", "txtName", name, "txtOfficeCode", "C3", "cboParentDepartment", "1", "cboCategory", "3", "cboParentOffice", "0");
            Assert.Contains(name + " already exists.", site.Html);
            // This page takes the ids for status changes in hidSelectedDeptID, not hidSelectedID
            // as the category page does.
            site.PostBack(Ajax, "DeActivate", "hidSelectedDeptID", id.ToString());
            Assert.Equal(false, Site.Scalar("SELECT StatusFlag FROM Record$Location WHERE LocationID = @p0", id));
            site.PostBack(Ajax, "Activate", "hidSelectedDeptID", id.ToString());
            Assert.Equal(true, Site.Scalar("SELECT StatusFlag FROM Record$Location WHERE LocationID = @p0", id));
        }

        [Fact]
        public void Location_CategoryGivesParentCategoryAndParents_AddUnderZone()
        {
            Site site = Site.SignIn();
            site.Get("Master/office.aspx?PageFrom=1");
            // Choosing category 2 selects its parent category Zone and lists Zone A as a parent.
            // The pattern accepts selected either before or after value.
            site.PostBack(Ajax, "cboCategoryLoc", "cboCategory", "2");
            Assert.Matches("<option[^>]*selected=\"selected\"[^>]*value=\"1\"[^>]*>Zone<|<option[^>]*value=\"1\"[^>]*selected=\"selected\"[^>]*>Zone<", site.Html);
            Assert.Matches(Option("1", "Zone A"), site.Html);
            string name = Unique("Ward");
            // The row is stored as a location (GroupType 2, LocationType 2) under Zone A.
            site.PostBack(Ajax, "SaveData", "txtName", name, "txtOfficeCode", "W", "cboCategory", "2", "cboParentCategory", "1", "cboParentOffice", "1");
            Assert.Contains("Location has been Created.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM Record$Location WHERE LocationName = @p0 AND GroupType = 2 AND LocationType = 2 AND ParentLocationID = 1", name));
        }

        [Fact]
        public void OfficeLocationMapping_SavesSelection_ShownOnReopening_NothingSelectedRefused()
        {
            int office = NewOffice();
            Site site = Site.SignIn();
            // PageFrom=0 maps an office, passed as ProcessID.
            string url = "Master/OfficeLocationMapping.aspx?PageFrom=0&ProcessID=" + office;
            site.Get(url);
            Assert.Contains("Office Name", site.Html);
            Assert.Matches(Option("1", "Zone A"), site.Html);
            // Saving with nothing selected in the lists is refused.
            site.PostBack(Ajax, "SaveData");
            Assert.Contains("Select the mapped location(s) from provided list.", site.Html);
            // lbWard "2" stores location type 2 with location 2, Ward 1.
            site.PostBack(Ajax, "SaveData", "lbWard", "2");
            Assert.Contains("Mapped location(s) saved successfully.!", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM OfficeLocationMapping WHERE OfficeID = @p0 AND LocationTypeID = 2 AND LocationID = 2", office));
            site.Get(url);
            // Reopening the page shows Ward 1 as selected.
            Assert.Matches("<option selected=\"selected\" value=\"2\">Ward 1<", site.Html);
            // A stored mapping to a location the list doesn't hold is passed over.
            Site.Scalar("INSERT INTO OfficeLocationMapping (OfficeID, LocationTypeID, LocationID) VALUES (@p0, 2, @p1)", office, NewOffice());
            site.Get(url);
            Assert.Matches("<option selected=\"selected\" value=\"2\">Ward 1<", site.Html);
        }

        [Fact]
        public void PostLocationMapping_SavesSelection_ShownOnReopening()
        {
            int post = NewPost(NewOffice());
            Site site = Site.SignIn();
            // PageFrom=1 maps a post, passed as ProcessID, together with its designation and
            // department.
            string url = "Master/OfficeLocationMapping.aspx?PageFrom=1&DesgID=1&DeptID=1&ProcessID=" + post;
            site.Get(url);
            Assert.Contains("Post Name", site.Html);
            // lbZone "1" stores a row with CategoryTypeID 1 and OfficeId 1.
            site.PostBack(Ajax, "SaveData", "lbZone", "1");
            Assert.Contains("Mapped location(s) saved successfully.!", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM Mst_PostOfficeMapping WHERE PostId = @p0 AND CategoryTypeID = 1 AND OfficeId = 1 AND DeptId = 1", post));
            site.Get(url);
            Assert.Matches("<option selected=\"selected\" value=\"1\">Zone A<", site.Html);
            // An extra stored mapping to an office outside the zone list leaves the shown
            // selection unchanged.
            Site.Scalar("INSERT INTO Mst_PostOfficeMapping (PostId, DesignId, DeptId, OfficeId, CategoryTypeID) VALUES (@p0, 1, 1, @p1, 1)", post, NewOffice());
            site.Get(url);
            Assert.Matches("<option selected=\"selected\" value=\"1\">Zone A<", site.Html);
        }

        [Fact]
        public void SanctionedPosts_CheckedAreCreatedChanged_UncheckedDeleted()
        {
            int office = NewOffice();
            Site site = Site.SignIn();
            site.Get("Master/PostDetails.aspx?sDeptID=1&sLocationID=" + office);
            // SanctionID 0 with IsChecked 1 creates a row of 2 posts for designation 1.
            site.PostBack("RadAjaxManager1", "SaveAll", "hdnGridXML", Grid("<I IsChecked=\"1\" SanctionID=\"0\" DesignationID=\"1\" NoofPosts=\"2\"/>"));
            Assert.Contains("Post(s) are created successfully.", site.Html);
            int id = Int("SELECT SanctionID FROM Office_SanctionPosts WHERE OfficeId = @p0 AND DesignationId = 1 AND NoofPosts = 2", office);
            // The existing SanctionID with IsChecked 1 updates NoofPosts in place.
            site.PostBack("RadAjaxManager1", "SaveAll", "hdnGridXML", Grid("<I IsChecked=\"1\" SanctionID=\"" + id + "\" DesignationID=\"1\" NoofPosts=\"3\"/>"));
            Assert.Equal(3, Int("SELECT NoofPosts FROM Office_SanctionPosts WHERE SanctionID = @p0", id));
            // IsChecked 0 deletes the row, leaving the office with none.
            site.PostBack("RadAjaxManager1", "SaveAll", "hdnGridXML", Grid("<I IsChecked=\"0\" SanctionID=\"" + id + "\" DesignationID=\"1\" NoofPosts=\"3\"/>"));
            Assert.Equal(0, Int("SELECT count(*) FROM Office_SanctionPosts WHERE OfficeId = @p0", office));
        }

        [Fact]
        public void Posts_ListsOfCategoryAndOffice_SaveWithDepartmentsAndAreas()
        {
            int office = NewOffice();
            // With this sanction row in place, the office event below lists designation 1 as
            // System Administrator.
            Site.Scalar("INSERT INTO Office_SanctionPosts (OfficeId, DesignationId, NoofPosts, OrgId) VALUES (@p0, 1, 2, 1)", office);
            Site site = Site.SignIn();
            site.Get("Master/postOffice.aspx");
            // Category 3 lists its offices, this one included.
            site.PostBack(Ajax, "cboOfficeCategory", "cboOfficeCategory", "3");
            Assert.Matches(Option(office.ToString(), "Office[0-9a-f]+"), site.Html);
            site.PostBack(Ajax, "cboOffice", "cboOfficeCategory", "3", "cboOffice", office.ToString());
            Assert.Matches(Option("1", "System Administrator"), site.Html);
            string name = Unique("Post");
            // DEPT holds keys joined by ';', here "2;3" as checked below.
            string depts = Key(site, "hdnUseEnums", "hdnUseEnumKeys", "Town Planning") + ";" + Key(site, "hdnUseEnums", "hdnUseEnumKeys", "Engineering");
            // ID "0" inserts the post, and OFC "1" gives it one area row.
            site.PostBack(Ajax, "SaveAll", "cboOfficeCategory", "3", "cboOffice", office.ToString(), "cboDesignation", "1",
                "hdnGridXML", Grid("<I ID=\"0\" PNAME=\"" + name + "\" SNAME=\"S\" DEPT=\"" + depts + "\" OFC=\"1\"/>"));
            Assert.Contains("Post Details Saved", site.Html);
            int post = Int("SELECT ID FROM MstPost WHERE PostName = @p0 AND OfficeId = @p1 AND DesignationId = 1", name, office);
            // One department row per key, read back in ascending order.
            Assert.Equal("2;3", Site.Scalar("SELECT string_agg(DeptID::text, ';' ORDER BY DeptID) FROM MstPostDepartment WHERE PostId = @p0", post));
            // Saving with the post's ID replaces its departments with 2 alone and its areas with
            // the two in "1;2".
            site.PostBack(Ajax, "SaveAll", "cboOfficeCategory", "3", "cboOffice", office.ToString(), "cboDesignation", "1",
                "hdnGridXML", Grid("<I ID=\"" + post + "\" PNAME=\"" + name + "x\" SNAME=\"S\" DEPT=\"2\" OFC=\"1;2\"/>"));
            Assert.Equal(name + "x", Site.Scalar("SELECT PostName FROM MstPost WHERE ID = @p0", post));
            Assert.Equal(2, Int("SELECT DeptID FROM MstPostDepartment WHERE PostId = @p0", post));
            Assert.Equal(2, Int("SELECT count(*) FROM MstPostArea WHERE PostId = @p0", post));
            // No departments, and an area list ending in its separator.
            site.PostBack(Ajax, "SaveAll", "cboOfficeCategory", "3", "cboOffice", office.ToString(), "cboDesignation", "1",
                "hdnGridXML", Grid("<I ID=\"" + post + "\" PNAME=\"" + name + "\" SNAME=\"S\" DEPT=\"\" OFC=\"1;\"/>"));
            // An empty DEPT removes every department. The trailing separator in "1;" leaves one
            // area, not an empty second one.
            Assert.Contains("Post Details Saved", site.Html);
            Assert.Equal(0, Int("SELECT count(*) FROM MstPostDepartment WHERE PostId = @p0", post));
            Assert.Equal(1, Int("SELECT count(*) FROM MstPostArea WHERE PostId = @p0", post));
        }

        [Fact]
        public void Posts_DeleteRefusedWhileAnEmployeeHoldsThePost()
        {
            int post = NewPost(NewOffice());
            // A Person row holding the post blocks deletion, and the post survives the refused
            // Delete.
            int person = Int("INSERT INTO Person (Name, PostID, OrgId) VALUES ('Holder', @p0, 1) RETURNING PersonID", post);
            Site site = Site.SignIn();
            site.Get("Master/postOffice.aspx");
            site.PostBack(Ajax, "Delete", "hidIDToDel", post.ToString());
            Assert.Contains("Cannot delete this post. There is a reference with Employee.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM MstPost WHERE ID = @p0", post));
            // Once PostID is cleared, the same Delete succeeds.
            Site.Scalar("UPDATE Person SET PostID = 0 WHERE PersonID = @p0", person);
            site.PostBack(Ajax, "Delete", "hidIDToDel", post.ToString());
            Assert.Contains("Post has been deleted.", site.Html);
            Assert.Equal(0, Int("SELECT count(*) FROM MstPost WHERE ID = @p0", post));
        }

        [Fact]
        public void WardMapping_CheckedWardsReplaceTheEarlierMapping()
        {
            int post = NewPost(NewOffice());
            // The post starts mapped to office 1.
            Site.Scalar("INSERT INTO Mst_PostOfficeMapping (PostId, DesignId, DeptId, OfficeId) VALUES (@p0, 1, 1, 1)", post);
            Site site = Site.SignIn();
            site.Get("Master/WardMapping.aspx?iDesgID=1&iDeptId=1&iPostId=" + post);
            // Only checked rows count, so the new mapping holds office 2 alone: sum 2 with count
            // 1.
            site.PostBack("saveWard", "", "hdnWrdData", Grid("<I ID=\"1\" IsChecked=\"0\" WDLST=\"Zone A\"/><I ID=\"2\" IsChecked=\"1\" WDLST=\"Ward 1\"/>"));
            Assert.Equal(2, Int("SELECT sum(OfficeId) FROM Mst_PostOfficeMapping WHERE PostId = @p0 AND DesignId = 1 AND DeptId = 1", post));
            Assert.Equal(1, Int("SELECT count(*) FROM Mst_PostOfficeMapping WHERE PostId = @p0", post));
            // A row without its ID: refused, the mapping stays as it was.
            site.PostBack("saveWard", "", "hdnWrdData", Grid("<I ID=\"1\" IsChecked=\"1\" WDLST=\"Zone A\"/><I ID=\"\" IsChecked=\"1\" WDLST=\"Ward 1\"/>"));
            // An empty ID fails the whole save and leaves the earlier mapping, so the sum is still
            // 2.
            Assert.Contains("Error occurred while saving the ward(s).", site.Html);
            Assert.Equal(2, Int("SELECT sum(OfficeId) FROM Mst_PostOfficeMapping WHERE PostId = @p0", post));
        }
    }
}
