/*
 * Exercises role and entitlement administration through the same Site helpers. It covers role add
 * and rename on Role.aspx, the entitlement tree on AddEntTemplate.aspx, and the per-role tree on
 * RoleEnt.aspx, whose saved ticks become a signed-in user's left menu. Tree nodes are found in the
 * returned HTML by data-value, which is the entitlement id, and are addressed by data-path. PathOf
 * and IsChecked parse that markup with regular expressions. NewEntitlement and direct inserts into
 * Role, RoleMapping and Person seed the fixtures.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    public class RolesTests
    {
        private static string Unique(string prefix)
        {
            // Eight hex digits of a new GUID follow the prefix.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // The tree path (data-path) of the node with this value.
        private static string PathOf(string html, object value)
        {
            // The value is written into the pattern unescaped, which suits the integer ids passed
            // here. The captured path is a run of digits and underscores.
            Match m = Regex.Match(html, "data-path=\"([0-9_]+)\" data-value=\"" + value + "\"");
            // A missing node fails the test here with its value in the message, rather than
            // passing an empty path on.
            Assert.True(m.Success, "no tree node " + value);
            return m.Groups[1].Value;
        }

        // Whether the check box of the node with this value is ticked.
        private static bool IsChecked(string html, object value)
        {
            string path = PathOf(html, value);
            // The check box name is RadTreeACL$c plus the path, with $ escaped for the regex. Only
            // the first matching input tag is searched for checked, and no match yields an empty
            // string and so false.
            return Regex.Match(html, "<input type=\"checkbox\" name=\"RadTreeACL\\$c" + path + "\"[^>]*>").Value.Contains("checked");
        }

        private static int NewEntitlement(int parentId, string name, string type)
        {
            // URL is always empty, and a parentId of 0 makes a top-level node. The tree shows type
            // M as Mo and P as Pr.
            return Convert.ToInt32(Site.Scalar("INSERT INTO Entitlement (ParentId, Name, URL, Type) VALUES (@p0, @p1, '', @p2) RETURNING Id",
                parentId, name, type));
        }

        private static string SaveRole(Site site, string roleId, string deptId, string name)
        {
            // The page is reloaded before every save, so each SaveRole post-back starts from a
            // freshly loaded form.
            site.Get("RoleEntitlement/Role.aspx");
            // A hidSelectedRoleID of 0 adds a role, and an existing id updates that role. The page
            // text is returned for the caller's assertions.
            return site.PostBack("RadAjaxManager1", "SaveRole", "hidSelectedRoleID", roleId, "cboDepartment", deptId, "txtRoleName", name);
        }

        [Fact]
        public void Role_AddUpdate_RefusesSameNameInAnyCase()
        {
            Site site = Site.SignIn();
            string name = Unique("Role");
            // The role is added under department 1 and organisation 1, which the lookup below
            // filters on.
            Assert.Contains("Role Added Successfully.", SaveRole(site, "0", "1", name));
            string id = Site.Scalar("SELECT RoleID FROM Role WHERE RoleName = @p0 AND DeptID = 1 AND OrgID = 1", name).ToString();

            // Its own name is no duplicate when the role itself is updated.
            Assert.Contains("Role Updated Successfully.", SaveRole(site, id, "1", name));
            Assert.Contains("Role Updated Successfully.", SaveRole(site, id, "1", name + "x"));
            Assert.Equal(name + "x", Site.Scalar("SELECT RoleName FROM Role WHERE RoleID = @p0", int.Parse(id)));

            // Adding the upper-cased name is refused, so the duplicate check ignores case.
            Assert.Contains("Role Already Exits.", SaveRole(site, "0", "1", (name + "x").ToUpper()));
            // Renaming role 5 to a taken name is refused too, and role 5 keeps its name Clerk.
            Assert.Contains("Role Already Exits.", SaveRole(site, "5", "1", name + "x"));
            // Exactly one role matches the name, ignoring case, after both refusals.
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM Role WHERE lower(RoleName) = lower(@p0)", name + "x"));
            Assert.Equal("Clerk", Site.Scalar("SELECT RoleName FROM Role WHERE RoleID = 5"));

            // A failing save shows a plain message, not the exception.
            Assert.Contains("Ooppss!! An error occured, Please try again later.", SaveRole(site, "", "1", name));
            // The failing case is an empty hidSelectedRoleID, and the FormatException type name
            // must not appear in the page.
            Assert.DoesNotContain("FormatException", site.Html);
        }

        [Fact]
        public void AddEntTemplate_ExpandCollapse_DeletesLeafOnly()
        {
            string module = Unique("Mod"), leaf = Unique("Leaf"), other = Unique("Other");
            // One module with two children: leaf is deleted later, and other keeps the module
            // non-empty.
            int moduleId = NewEntitlement(0, module, "M");
            int leafId = NewEntitlement(moduleId, leaf, "P");
            NewEntitlement(moduleId, other, "P");

            Site site = Site.SignIn();
            site.Get("RoleEntitlement/AddEntTemplate.aspx");
            // The tree opens collapsed: the module shows its type as (Mo), and its children are
            // not rendered.
            Assert.Contains(module + "  (Mo)", site.Html);
            Assert.DoesNotContain(leaf, site.Html);
            string path = PathOf(site.Html, moduleId);
            // Expanding is a post-back to the tree control with expand: plus the node's path as
            // its argument.
            site.PostBack("RadTreeEntitlement", "expand:" + path);
            Assert.Contains(leaf + "  (Pr)", site.Html);

            // A node with children is refused.
            site.PostBack("RadAjaxManager1", "Delete", "RadTreeEntitlement", path, "hdnNodeClick", moduleId.ToString());
            // A delete names the node twice, by tree path and by id in hdnNodeClick.
            Assert.Contains("Unable to delete this record please try again.", site.Html);

            // The leaf's path is read from the expanded tree before deleting it.
            site.PostBack("RadAjaxManager1", "Delete", "RadTreeEntitlement", PathOf(site.Html, leafId), "hdnNodeClick", leafId.ToString());
            Assert.Contains("Record(s) deleted successfully.", site.Html);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Entitlement WHERE Id = @p0", leafId));
            // After the delete, the tree renders collapsed again, so the sibling is not shown.
            Assert.DoesNotContain(other, site.Html);

            // Collapsed, the node shows no children, yet it still has one: still refused.
            site.PostBack("RadTreeEntitlement", "expand:" + path);
            Assert.Contains(other, site.Html);
            site.PostBack("RadTreeEntitlement", "collapse:" + path);
            Assert.DoesNotContain(other, site.Html);
            site.PostBack("RadAjaxManager1", "Delete", "RadTreeEntitlement", path, "hdnNodeClick", moduleId.ToString());
            Assert.Contains("Unable to delete this record please try again.", site.Html);
            // The module row is still stored after the second refusal.
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM Entitlement WHERE Id = @p0", moduleId));
        }

        [Fact]
        public void RoleEnt_ShowsRoleEntitlements_SavedSelectionIsTheUsersMenu()
        {
            int roleId = Convert.ToInt32(Site.Scalar("INSERT INTO Role (RoleName, DeptID, OrgID) VALUES (@p0, 1, 1) RETURNING RoleID", Unique("Role")));
            // unnest yields one RoleMapping row for each of entitlements 1 and 2 in department 1.
            Site.Scalar("INSERT INTO RoleMapping (RoleID, DepartmentID, EntitlementID) SELECT @p0, 1, e FROM unnest(ARRAY[1,2]) e", roleId);
            string login = Unique("u");
            // The user holds only this role, so their menu comes from its mappings.
            Site.Scalar("INSERT INTO Person (Initials, Name, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, RoleID, OrgId, ClassID) " +
                "VALUES ('1', 'Role$$User', @p0, @p1, true, 1, 1, @p2, 1, 3)", login, Site.Md5("pw"), roleId);

            // A type S setting sits under a new module and is never ticked below.
            int settingId = NewEntitlement(NewEntitlement(0, Unique("Mod"), "M"), Unique("Setting"), "S");

            Site admin = Site.SignIn();
            admin.Get("SetRoleEntitlement/RoleEnt.aspx");
            // CreateRoot with department and role renders that role's tree, ticking mapped nodes.
            admin.PostBack("RadAjaxManager2", "CreateRoot", "cboDepartment", "1", "hidRoleId", roleId.ToString());
            Assert.True(IsChecked(admin.Html, 1) && IsChecked(admin.Html, 2));
            Assert.False(IsChecked(admin.Html, 3) || IsChecked(admin.Html, 7) || IsChecked(admin.Html, 8));

            // Roles > Role instead of Masters > Department.
            admin.PostBack("RadAjaxManager2", "saveModule", "cboDepartment", "1", "hidRoleId", roleId.ToString(),
                "RadTreeACL$c" + PathOf(admin.Html, 7), "on", "RadTreeACL$c" + PathOf(admin.Html, 8), "on");
            // Ticks are sent as the check box name with value on, and unticked boxes are left out,
            // as a browser form does.
            Assert.Contains("Entitlement saved successfully.", admin.Html);
            // An unticked setting (S) is mapped once.
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM RoleMapping WHERE RoleID = @p0 AND EntitlementID = @p1", roleId, settingId));
            // Reloading the tree shows the save replaced the old mapping: 1 and 2 are no longer
            // ticked.
            admin.PostBack("RadAjaxManager2", "CreateRoot", "cboDepartment", "1", "hidRoleId", roleId.ToString());
            Assert.True(IsChecked(admin.Html, 7) && IsChecked(admin.Html, 8));
            Assert.False(IsChecked(admin.Html, 1) || IsChecked(admin.Html, 2) || IsChecked(admin.Html, 9));

            Site user = Site.SignIn(login, "pw");
            // After sign-in, the home page's src points at the first menu entry, Role.aspx with
            // postID 0.
            Assert.Contains("src=\"RoleEntitlement/Role.aspx?postID=0\"", user.Html);
            user.Get("Master/LeftMenu.aspx");
            Assert.Contains(">Roles<", user.Html);
            Assert.Contains("title='RoleEntitlement/Role.aspx'", user.Html);
            // Exactly one clickable entry appears, matched by its clkURL(this) handler.
            Assert.Single(Regex.Matches(user.Html, "clkURL\\(this\\)"));
            Assert.DoesNotContain("Masters", user.Html);
        }

        [Fact]
        public void RoleEnt_ModuleMovedUp_KeepsItsPlaceInTheMenu()
        {
            // No mappings are inserted for this role, so its menu comes entirely from the save
            // below.
            int roleId = Convert.ToInt32(Site.Scalar("INSERT INTO Role (RoleName, DeptID, OrgID) VALUES (@p0, 1, 1) RETURNING RoleID", Unique("Role")));
            string login = Unique("u");
            Site.Scalar("INSERT INTO Person (Initials, Name, LoginNm, Password, PasswordChanged, DepartmentID, DesignID, RoleID, OrgId, ClassID) " +
                "VALUES ('1', 'Role$$User', @p0, @p1, true, 1, 1, @p2, 1, 3)", login, Site.Md5("pw"), roleId);

            Site admin = Site.SignIn();
            admin.Get("SetRoleEntitlement/RoleEnt.aspx");
            admin.PostBack("RadAjaxManager2", "CreateRoot", "cboDepartment", "1", "hidRoleId", roleId.ToString());
            // Paths are looked up again in admin.Html after the move, since the move re-renders
            // the tree.
            admin.PostBack("RadAjaxManager2", "MoveComponentUp", "cboDepartment", "1", "hidRoleId", roleId.ToString(), "RadTreeACL", PathOf(admin.Html, 7));
            string[] ticks = { "cboDepartment", "1", "hidRoleId", roleId.ToString() };
            // Each id appends its check box name and on, ticking 1, 2, 7 and 8.
            foreach (int id in new[] { 1, 2, 7, 8 })
                ticks = ticks.Concat(new[] { "RadTreeACL$c" + PathOf(admin.Html, id), "on" }).ToArray();
            admin.PostBack("RadAjaxManager2", "saveModule", ticks);
            Assert.Contains("Entitlement saved successfully.", admin.Html);

            Site user = Site.SignIn(login, "pw");
            user.Get("Master/LeftMenu.aspx");
            // Both labels must be present, with Roles first. A missing Masters gives IndexOf -1
            // and fails the comparison.
            Assert.True(user.Html.IndexOf(">Roles<") >= 0 && user.Html.IndexOf(">Roles<") < user.Html.IndexOf(">Masters<"));
        }
    }
}
