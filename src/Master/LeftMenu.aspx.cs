/*
 * Builds the side-menu HTML into ulSidemenu on first load. Missing session values are first copied
 * from config. A "OldSuccessfull" login status replaces the menu with a single Change Password
 * entry. Role id "4" builds the menu from a per-organisation XML file. Any other role with
 * positive role and department ids builds it from the role-mapping hierarchy, fetched one level at
 * a time. A LoadAllOption setting of "yes" skips building. The GenerateUL and AddinAdminLeftMenu
 * helpers both recurse through parent ids and return the HTML they add.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Global;
using System.Collections.Generic;
using System.Text;
using AutoDCR.SWC.Setup.EL;
namespace TELRELOR.Admin.Master
{
    public partial class LeftMenu : System.Web.UI.Page
    {      
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Session["SWCAS"] == null)
                {
                    Session["SWCAS"] = Config.GetSession(Config.enConfigKeys.Reference).ToString();
                    Session["LoginNm"] = Config.GetSession(Config.enConfigKeys.LoginNm).ToString();
                    Session["loggedStatus"] = Config.GetSession(Config.enConfigKeys.loggedStatus).ToString();
                }
                // These defaults remain if either config value fails to convert, because the catch
                // below swallows the error.
                int iRoleId = 49;
                int iDepartmentId = 1;
                try
                {
                    iRoleId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.RoleId));
                    iDepartmentId = Convert.ToInt32(Config.GetSession(Config.enConfigKeys.DepartmentID));
                }
                catch
                {
                }
                if (Session["loggedStatus"].ToString() == "OldSuccessfull")
                {
                    ChangePassword();
                }
                else
                {
                    // This compares the raw config role value as a string, regardless of whether
                    // iRoleId fell back to its default.
                    if (Config.GetSession(Config.enConfigKeys.RoleId).ToString()=="4")
                    {
                        setAdminLeftMenu();
                    }
                    else if (iRoleId > 0 && iDepartmentId > 0)
                    {                        
                        // When the setting is "yes", no menu is generated and ulSidemenu keeps
                        // whatever content it already has.
                        if (Config.GetConfigAPPValue("LoadAllOption").ToLower() != "yes")
                        {
                            LoadMenu(iRoleId, iDepartmentId);                            
                        }
                    }
                }
            }
        }
        private void LoadMenu(int iRoleId, int iDepartmentId)
        {
            AutoDCR.SWC.Setup.BLL.RoleMapping lRoleMapping = new AutoDCR.SWC.Setup.BLL.RoleMapping();
            try
            {
                // The top level is fetched with type filter "M,P,SP" and parent 0. Any failure is
                // logged and leaves the menu unchanged.
                List<AutoDCR.SWC.Setup.EL.RoleMapping> RoleMappingList = lRoleMapping.GetRoleMappingHirarchy("M,P,SP",iRoleId, iDepartmentId,0);
                StringBuilder sb = new StringBuilder();
                string s = GenerateUL(RoleMappingList, sb, iRoleId, iDepartmentId);               
                ulSidemenu.InnerHtml = s;
            }
            catch (Exception ex)
            {
                AutoDCR.SWC.Global.clsFunctions.ErrorLog(DateTime.Now, "LeftMenu-LoadMenu", "RoleMapping", "", ex.ToString());
            }
            finally
            {
                lRoleMapping = null; 
            }

        }
        /// <summary>
        /// Appends one li per item. Top-level items (ParentId 0) get an icon and an arrow with no
        /// click handler. Other items carry their URL in the title attribute and call clkURL. For
        /// each item, the helper then queries the children under item.Id with filter "P,SP" and
        /// recurses into a fresh builder, wrapping all children in one nested ul. This makes one
        /// query per item, and recursion stops at items with no children.
        /// </summary>
        private string GenerateUL(List<AutoDCR.SWC.Setup.EL.RoleMapping> RoleMappingList,StringBuilder sb,int iRoleId, int iDepartmentId)
        {            
            AutoDCR.SWC.Setup.BLL.RoleMapping _RoleMapping = new AutoDCR.SWC.Setup.BLL.RoleMapping();
             if (RoleMappingList.Count > 0)
            {
                string sHref;
                foreach (var item in RoleMappingList)
                {
                    sb.AppendLine("<li>");
                    string sURl = item.URL.Trim();
                    if(item.ParentId == 0)
                        sHref = "<a style='cursor:pointer'><i class='" + item.ImagePath + "'></i>" + item.Name.ToString() + "<span class='fa arrow'></span></a>"; 
                    else
                        sHref = "<a style='cursor:pointer' title='" + sURl + "' onclick='clkURL(this)'>" + item.Name.ToString() + "</a>"; 
                    sb.Append(sHref); 
                    int ParentId=item.Id;
                    List<AutoDCR.SWC.Setup.EL.RoleMapping> RoleMappingListl2 = _RoleMapping.GetRoleMappingHirarchy("P,SP",iRoleId, iDepartmentId, ParentId);
                    if (RoleMappingListl2.Count > 0)
                    {                        
                        sb.AppendLine("<ul class='nav nav-second-level'>");
                        StringBuilder sb1 = new StringBuilder();
                        sb.Append(GenerateUL(RoleMappingListl2, sb1, iRoleId, iDepartmentId));
                        sb.Append("</ul>");
                    }
                    sb.Append("</li>");
                 }
             }
             // The return value holds every item appended at this level, because sb accumulates
             // across the loop.
             return sb.ToString();
        }
         
       
        private void ChangePassword()
        {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<li>");
                sb.AppendLine("<a style='cursor:pointer'><i class='fa fa-bar-chart-o fa-fw'></i>Change Password<span class='fa arrow'></span></a>");
                sb.AppendLine("<ul class='nav nav-second-level'>");
                sb.AppendLine(" <li><a style='cursor:pointer' title='SecurePages/ChangePass.aspx' onclick='clkURL(this)'>Change Password</a>");
                sb.Append("</li>");
                sb.Append("</ul>");
                sb.Append("</li>");               
                ulSidemenu.InnerHtml = sb.ToString();
               
        }

        /// <summary>
        /// Reads LeftMenuAdmin.xml from the organisation's folder under the configured physical
        /// path. Rows of the first inferred table with Type 'M' become top-level entries.
        /// </summary>
        private void setAdminLeftMenu()
        {
            ulSidemenu.InnerHtml = ""; 
            
            DataSet ds = new DataSet();
            ds.ReadXml(AutoDCR.SWC.Global.Config.ORGConfigPhysicalPath()+"\\"+Config.GetSession(Config.enConfigKeys.iOrganisation)+"\\LeftMenuAdmin.xml");
            StringBuilder sb = new StringBuilder();
            string s = ""; 
            
            if (ds.Tables[0].Rows.Count > 0)
            {               
                foreach (DataRow dr in ds.Tables[0].Select("Type in ('M')"))
                {
                    // The value of s is overwritten on each pass. Every call appends to the same
                    // sb, so the last return contains all entries. With no 'M' rows, s stays ""
                    // and the menu is empty.
                    s = AddinAdminLeftMenu(sb, dr, ds);                  
                }
               
            }           
            ulSidemenu.InnerHtml = s;
        }

        /// <summary>
        /// Writes one li for the row. A top-level row with a URL gets a clickable anchor with an
        /// icon, and one without a URL gets a plain toggle anchor. A child row gets a plain clkURL
        /// link. Children are rows with Type 'P' whose Parentid matches this row's ID. Unlike
        /// GenerateUL, each child is wrapped in its own ul.
        /// </summary>
        private string AddinAdminLeftMenu(StringBuilder sb, DataRow DRp,DataSet ds)
        {
            sb.AppendLine("<li>");          
           string s;
            string sURl = DRp["URL"].ToString().Trim();
           if(Convert.ToInt32(DRp["ParentId"])==0)
               if(sURl!="")
                s = "<a style='cursor:pointer' title='" + sURl + "' onclick='clkURL(this)'><i class='" + DRp["ImagePath"].ToString() + "'></i>" + DRp["Name"].ToString() + "<span class='fa arrow'></span></a>";
               else
               s = "<a style='cursor:pointer'><i class='" + DRp["ImagePath"].ToString() + "'></i>" + DRp["Name"].ToString() + "<span class='fa arrow'></span></a>";
           else
               s = "<a style='cursor:pointer' title='" + sURl + "' onclick='clkURL(this)'>" + DRp["Name"].ToString() + "</a>";

            sb.Append(s);
            
            int ParentId = Convert.ToInt32(DRp["ID"]);
            // A row whose ID is zero or negative gets no child lookup.
            if (ParentId > 0)
            {
                foreach (DataRow drc in ds.Tables[0].Select("Type in ('P') AND Parentid= '" + ParentId + "'"))
                {
                    sb.AppendLine("<ul class='nav nav-second-level'>");
                    StringBuilder sb1 = new StringBuilder();
                    sb.Append(AddinAdminLeftMenu(sb1, drc, ds));
                    sb.Append("</ul>");                    
                }
            }
             sb.Append("</li>");   
             return sb.ToString();
        }

        
    }
}
