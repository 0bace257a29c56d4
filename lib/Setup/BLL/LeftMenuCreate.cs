/*
 * Builds the left-menu HTML for the role and department held in the session. It walks the
 * RoleMapping hierarchy depth first, with one query per item. Top-level items get an icon and an
 * expand arrow. Nested items carry their URL in the title attribute, which the client-side clkURL
 * handler reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoDCR.SWC.Global;

namespace AutoDCR.SWC.Setup.BLL
{
    // The signed-in role's menu, as nested list items, from the entitlements mapped to it.
    public class LeftMenuCreate
    {
        public string CreateLeftMenu()
        {
            int iRoleId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.RoleId));
            int iDepartmentId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.DepartmentID));
            // The top level asks for types M, P and SP under parent 0; deeper levels ask only for
            // P and SP.
            return AddItems(new RoleMapping().GetRoleMappingHirarchy("M,P,SP", iRoleId, iDepartmentId, 0), iRoleId, iDepartmentId);
        }

        private string AddItems(List<EL.RoleMapping> items, int iRoleId, int iDepartmentId)
        {
            StringBuilder sb = new StringBuilder();
            foreach (EL.RoleMapping item in items)
            {
                sb.Append("<li>");
                if (item.ParentId == 0)
                    sb.Append("<a style='cursor:pointer'><i class='" + item.ImagePath + "'></i>" + item.Name + "<span class='fa arrow'></span></a>");
                else
                    sb.Append("<a style='cursor:pointer' title='" + item.URL.Trim() + "' onclick='clkURL(this)'>" + item.Name + "</a>");
                List<EL.RoleMapping> children = new RoleMapping().GetRoleMappingHirarchy("P,SP", iRoleId, iDepartmentId, item.Id);
                // A sub-list is emitted only when the item has children, so leaves render with no
                // empty ul.
                if (children.Count > 0)
                    sb.Append("<ul class='nav nav-second-level'>" + AddItems(children, iRoleId, iDepartmentId) + "</ul>");
                sb.Append("</li>");
            }
            return sb.ToString();
        }
    }
}
