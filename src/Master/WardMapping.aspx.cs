/*
 * Maps checked offices to one post. Page_Load copies the session organisation and the query-string
 * department, designation and post IDs into hidden fields for the page's script. saveWardList
 * reads the office list that the client posts back as HTML-encoded XML in hdnWrdData. It removes
 * the post's earlier mappings through deleteWardList, then calls Save once per checked office with
 * the same department, designation and post. Failures inside the save are logged and reported in
 * lblError.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;
using SWCBLL = AutoDCR.SWC.BLL;
using SWCEL = AutoDCR.SWC.EL;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.BLL;

namespace TELRELOR.Admin.Master
{
    public partial class WardMapping : System.Web.UI.Page
    {
        /// <summary>
        /// Each of the three query properties returns 0 when its key is absent or empty and
        /// otherwise parses it; a non-numeric value throws FormatException from Convert.ToInt32.
        /// </summary>
        public int iDesgID
        {
            get
            {
                if (Request.QueryString["iDesgID"] == null ||
                  string.IsNullOrEmpty(Request.QueryString["iDesgID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iDesgID"]);
                }
            }
        }

        public int iPostId
        {
            get
            {
                if (Request.QueryString["iPostId"] == null ||
                 string.IsNullOrEmpty(Request.QueryString["iPostId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iPostId"]);
                }
            }
        }

        public int iDeptId
        {
            get
            {
                if (Request.QueryString["iDeptId"] == null ||
                 string.IsNullOrEmpty(Request.QueryString["iDeptId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iDeptId"]);
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Requires OrgID in session state, and runs on every request, postbacks included, so
            // the hidden fields always carry the current IDs.
            int iOrgID = Convert.ToInt32(Session["OrgID"].ToString());
            hidOrgId.Value = iOrgID.ToString();
            hidPostID.Value = iPostId.ToString();
            hidDesigId.Value = iDesgID.ToString();
            hidDeptID.Value = iDeptId.ToString();
        }

        protected void saveWardList(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loader fetches no external resources, such as DTDs or entity
            // URIs, while parsing posted data.
            xmlDoc.XmlResolver = null;
            // The hidden field holds HTML-encoded XML, so decoding turns "&lt;B&gt;" back into
            // "<B>" before parsing.
            xmlDoc.LoadXml(System.Web.HttpUtility.HtmlDecode(hdnWrdData.Value));
            // Only the first B element is used below; its direct children are the office entries,
            // each read for its IsChecked and ID attributes.
            XmlNodeList elemList = xmlDoc.GetElementsByTagName("B");
            SWCBLL.Mst_PostOfficeMapping objPostMapping;
            SWCEL.Mst_PostOfficeMapping objPostMappingEL;
            try
            {
                // The checked IDs are read before the earlier mapping is deleted: a bad row leaves that mapping as it was.
                foreach (XmlElement officeNode in elemList[0].ChildNodes)
                    if (officeNode.GetAttribute("IsChecked").Trim() == "1")
                        Convert.ToInt32(officeNode.GetAttribute("ID").Trim());
                // Deletion is keyed on the post alone, so a save replaces its whole list: with
                // offices 4 and 7 checked, the earlier mappings of the post are removed and only 4
                // and 7 are saved again.
                deleteWardList( iPostId);
                objPostMapping = new SWCBLL.Mst_PostOfficeMapping();
                // One entity instance is reused across the loop; all four fields it carries are
                // reassigned before each Save.
                objPostMappingEL = new SWCEL.Mst_PostOfficeMapping();
                foreach (XmlElement officeNode in elemList[0].ChildNodes)
                {
                    // An empty IsChecked is skipped, and so is any value other than "1", such as
                    // "0".
                    if(!string.IsNullOrEmpty(officeNode.GetAttribute("IsChecked").Trim()))
                    {
                        if(officeNode.GetAttribute("IsChecked").Trim() == "1")
                        {
                            objPostMappingEL.DeptId = iDeptId;
                            objPostMappingEL.OfficeId = Convert.ToInt32(officeNode.GetAttribute("ID").Trim());
                            objPostMappingEL.DesignId = iDesgID;
                            objPostMappingEL.PostId = iPostId;
                            objPostMapping.Save(objPostMappingEL);
                        }
                    }
            }
        }
            catch (Exception ex)
            {
                // Only the exception message is logged; the user sees a fixed text instead.
                clsFunctions.ErrorLog(DateTime.Now, "TELRELOR.Admin.Master.WardMApping", "", "saveWardList", ex.Message);
                lblError.InnerText = "Error occurred while saving the ward(s).";
            }
            finally
            {
                objPostMappingEL = null;
                objPostMapping = null;
            }
        }

        protected void deleteWardList(int postId)
        {
            SWCBLL.Mst_PostOfficeMapping objPostMapping = new SWCBLL.Mst_PostOfficeMapping();
            objPostMapping.DeleteByPostId(postId);
        }
    }
}
