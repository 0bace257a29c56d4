/*
 * Saves sanctioned post counts for one office from a client-built grid. The first load copies the
 * sLocationID and sDeptID query values into hidden fields so later Ajax postbacks can read them.
 * An Ajax request with argument "SaveAll" decodes the grid XML from hdnGridXML and walks the
 * children of each "B" element. Checked rows are created or updated, and unchecked rows that
 * already have a SanctionID are deleted. An alert and the client clkReset script are then sent
 * back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;
using Telerik.WebControls;

namespace TELRELOR.Admin.Master
{
    public partial class PostDetails : System.Web.UI.Page
    {
        public string sDeptID
        {
            get
            {
                return Request.QueryString["sDeptID"];
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            { 
               hidLocationID.Value = Request.QueryString["sLocationID"];
                hidCurDeptID.Value = sDeptID; 
            }
        }
        protected void RadAjaxManager1_AjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
        {
            string argument = e.Argument;
            switch (argument)
            {
                case "SaveAll":
                    SaveAll();
                    break;
                
            }
        }
        private void SaveAll()
        {
            AutoDCR.SWC.Setup.BLL.Office_SanctionPosts _objPosts = null ;
            AutoDCR.SWC.Setup.EL.Office_SanctionPosts objPosts = null;
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources that the posted
            // XML refers to.
            doc.XmlResolver = null;
            // The hidden field carries HTML-encoded XML, so it is decoded before parsing.
            doc.LoadXml(System.Web.HttpUtility.HtmlDecode(hdnGridXML.Value));
            XmlNodeList group = doc.GetElementsByTagName("B");
            for (int iloop = 0; iloop < group.Count; iloop++)
            {

                // Each child of a "B" element is cast to XmlElement, so the posted XML must hold
                // only elements there. Each element needs integer IsChecked and SanctionID
                // attributes, because a missing attribute reads as "" and Convert.ToInt32 throws.
                foreach (XmlElement xml in group[iloop])
                {
                    if (Convert.ToInt32(xml.GetAttribute("IsChecked")) > 0)
                    {

                        _objPosts = new AutoDCR.SWC.Setup.BLL.Office_SanctionPosts();
                        objPosts = _objPosts.GetOfficeSanctionPostByID(Convert.ToInt32(xml.GetAttribute("SanctionID")));
                        objPosts.OrgId = Convert.ToInt32(Session["OrgID"].ToString());
                        objPosts.DesignationId = Convert.ToInt32(xml.GetAttribute("DesignationID"));
                        objPosts.NoofPosts = Convert.ToInt32(xml.GetAttribute("NoofPosts"));
                        objPosts.ModifiedOn = DateTime.Now;
                        objPosts.OfficeId = Convert.ToInt32(hidLocationID.Value); 
                        // A SanctionID above 0 marks a stored row to update. A SanctionID of 0
                        // marks a new one, which also gets CreatedOn before it is created.
                        if (Convert.ToInt32(xml.GetAttribute("SanctionID")) > 0)
                        {
                            _objPosts.UpdateOfficeSanctionPost(objPosts);
                        }
                        else
                        {
                            objPosts.CreatedOn = DateTime.Now;
                            _objPosts.CreateOfficeSanctionPosts(objPosts);
                           

                        }

                    }
                    else 
                    {
                        // An unchecked row with SanctionID 0 was never stored, so nothing is done
                        // for it.
                        if (Convert.ToInt32(xml.GetAttribute("SanctionID")) > 0)
                        {
                            _objPosts = new AutoDCR.SWC.Setup.BLL.Office_SanctionPosts();  
                            _objPosts.DeleteOfficeSanctionPost(Convert.ToInt32(xml.GetAttribute("SanctionID"))); 
                            _objPosts = null;
                        }
                    }
                }
            }
            // Rows are written one at a time with no transaction here, so an exception partway
            // leaves the earlier rows written and no alert is shown.
            RadAjaxManager1.Alert("Post(s) are created successfully.");
            RadAjaxManager1.ResponseScripts.Add("Javascripts:clkReset()");
        }
    }
}
