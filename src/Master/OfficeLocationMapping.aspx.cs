/*
 * Edits either the locations mapped to one office or the offices mapped to one post, depending on
 * the PageFrom query value. Page_Init builds one labelled multi-select list for each location type
 * returned for the session's organisation. On the first request Page_Load preselects the stored
 * mappings, and the "SaveData" ajax request turns every selected item into an entity for the
 * matching business object. All three steps find a list by "lb" plus the type's CategoryName with
 * spaces changed to underscores, so they rely on GetMappedLocationType returning the same rows
 * each time.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using AutoDCR.SWC.Global;

using Telerik.Web.UI;
using AutoDCR.SWC.Setup.EL;
using System.Web.UI.HtmlControls;

namespace TELRELOR.Admin.Master
{
    public partial class OfficeLocationMapping : System.Web.UI.Page
    {
        /// <summary>
        /// The numeric values are the ones expected in the PageFrom query string.
        /// </summary>
        private enum enPageFrom { OfficeMapping = 0, PostMapping = 1 }
        /// <summary>
        /// A missing or blank value gives OfficeMapping, and "1" gives PostMapping. Any other
        /// number gives an unnamed enum value that no switch below handles, so nothing is filled or
        /// saved. Non-numeric text makes Convert.ToInt16 throw.
        /// </summary>
        private enPageFrom PageFrom {
            get
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["PageFrom"]))
                    return (enPageFrom)Convert.ToInt16(Request.QueryString["PageFrom"]);
                else
                    return enPageFrom.OfficeMapping;
            }
        }
        /// <summary>
        /// The office id in office mode and the post id in post mode; it is 0 when absent.
        /// </summary>
        private int ProcessID {
            get
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["ProcessID"]))
                    return Convert.ToInt32(Request.QueryString["ProcessID"]);
                else
                    return 0;
            }
        }
        /// <summary>
        /// DesgID and DeptID are read only when saving post mappings, and each defaults to 0.
        /// </summary>
        private int DesgID
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["DesgID"]))
                    return Convert.ToInt32(Request.QueryString["DesgID"]);
                else
                    return 0;
            }
        }
        private int DeptID
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(Request.QueryString["DeptID"]))
                    return Convert.ToInt32(Request.QueryString["DeptID"]);
                else
                    return 0;
            }
        }
        /// <summary>
        /// Set in Page_Load. GetMappedType reads it, so that method works only after Page_Load,
        /// which holds for the fill methods and for the ajax save handler.
        /// </summary>
        int iOrgID;
        /// <summary>
        /// The lists are created in Init on every request, including postbacks, so ASP.NET can load
        /// the posted selections into them before the save handler reads them. OrgID is read from
        /// session here because iOrgID is not set yet; a missing session value makes ToString
        /// throw.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            List<AutoDCR.SWC.Setup.EL.VRecordLocation> lstVRL;
            AutoDCR.SWC.Setup.BLL.OfficeLocationMapping objBLL;
            AutoDCR.SWC.Setup.BLL.VRecordLocation objVrLBLL;
            HtmlTableRow tr, tr_empty;
            HtmlTableCell tc1, tc2, tc3, tc4;
            Label lbl;
            ListBox lb;
            DataTable dtRecords;
            int OrgId = Convert.ToInt32(Session["OrgID"].ToString());
            try
            {
                objBLL = new AutoDCR.SWC.Setup.BLL.OfficeLocationMapping();
                // This is the same call GetMappedType makes later, which keeps the rows, and so
                // the list ids, the same.
                dtRecords = objBLL.GetMappedLocationType(OrgId);

                if (dtRecords!=null && dtRecords.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtRecords.Rows)
                    {
                        tr = new HtmlTableRow();
                        tc1 = new HtmlTableCell();
                        tc1.Attributes.Add("class", "control-label stlLabelField");
                        lbl = new Label();
                        string strName = Convert.ToString(dr["CategoryName"]).Replace(" ", "_");

                        // For example, "Head Office" gives the ids "lblHead_Office" and
                        // "lbHead_Office".
                        lbl.ID = "lbl" + strName;
                        lbl.Text = Convert.ToString(dr["CategoryName"]);
                        lbl.Attributes.Add("style", "padding-left: 10px;");
                        
                        tc1.Controls.Add(lbl);
                        tr.Controls.Add(tc1);

                        // An empty middle cell between the label and the list.
                        tc2 = new HtmlTableCell();
                        tr.Controls.Add(tc2);

                        tc3 = new HtmlTableCell();

                        lb = new ListBox();
                        lb.ID = "lb" + Convert.ToString(dr["CategoryName"]).Replace(" ", "_");
                        lb.SelectionMode = ListSelectionMode.Multiple;
                        lb.Attributes.Add("style", "width: 95%;");
                        objVrLBLL = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                        // Only the organisation and this row's CategoryId change from row to row.
                        // Each item shows LocationName and has LocationID as its value, which the
                        // fill and save methods compare against.
                        lstVRL = objVrLBLL.GetLocations(OrgId,"", Convert.ToString(dr["CategoryId"]), 0, "", "", false, "", "", "R$LOPT.OptLevel,Loc.LocationName", true, "", false, "", -1, Enums.enObjectCategory.ALL);
                        if (lstVRL != null && lstVRL.Count > 0)
                        {
                            foreach (AutoDCR.SWC.Setup.EL.VRecordLocation objdata in lstVRL)
                            {
                                lb.Items.Add(new ListItem(Convert.ToString(objdata.LocationName), Convert.ToString(objdata.LocationID)));
                            }
                        }
                        // Adds client script that turns the list into a multiselect widget. The
                        // selector matches any element whose id contains the list ID, so it still
                        // finds the list if the rendered id is prefixed. numberDisplayed is the
                        // item count, or 0 when no locations came back.
                        TelerikAjaxManager1.ResponseScripts.Add(@"$(function () {$('[id*=" + lb.ID + "]').multiselect({includeSelectAllOption: true,enableCaseInsensitiveFiltering: true,buttonWidth: '350px',numberDisplayed: " + (lstVRL != null ? lstVRL.Count : 0) + ",disableIfEmpty:true,maxHeight: true,enableFiltering: true});});");
                        tc3.Controls.Add(lb);

                        tr.Controls.Add(tc3);
                        tblDynamic.Controls.Add(tr);

                        // A 5px spacer row whose single cell spans the three columns.
                        tr_empty = new HtmlTableRow();
                        tr_empty.Attributes.Add("style", "height: 5px;");
                        tc4 = new HtmlTableCell();
                        tc4.ColSpan = 3;
                        tr_empty.Controls.Add(tc4);


                        tblDynamic.Controls.Add(tr_empty);

                    }
                }
            }
            finally
            {
                // The finally block only clears locals, so any exception still propagates.
                lstVRL = null;
                objBLL = null;
                objVrLBLL = null;
                tr_empty = null;
                tr = null;
                tc4 = null;
                tc3 = null;
                tc2 = null;
                tc1 = null;
                lbl = null;
                lb = null;
                dtRecords = null;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These headers ask the browser not to cache the page, so a reload fetches the current
            // mappings.
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");

            // Set on every request, including ajax postbacks, before any event handler uses it.
            iOrgID = Convert.ToInt32(Session["OrgID"].ToString());

            // Preselection runs only on the first request; on postbacks the lists keep the posted
            // selections.
            if (!Page.IsPostBack)
            {
                switch (PageFrom)
                {
                    case enPageFrom.OfficeMapping:
                        
                        this.lblOfficeName.Text = "Office Name";
                        FillOfficeLocationMapping();
                        break;

                    case enPageFrom.PostMapping:
                        this.lblOfficeName.Text = "Post Name";
                        FillPostLocationMapping();
                        break;
                }               
            }
        }

        /// <summary>
        /// Only the "SaveData" argument is handled; anything else does nothing.
        /// </summary>
        protected void TelerikAjaxManager1_AjaxRequest1(object sender, AjaxRequestEventArgs e)
        {
            string argument = e.Argument;

            switch (argument)
            {                
                case "SaveData":
                    SaveData();
                    break;
            }
        }

        /// <summary>
        /// Shows "OfficeCode : LocationName" in lblName when the office is found. For each location
        /// type it then selects the items whose value matches a stored LocationID of that type;
        /// stored ids with no matching item are skipped.
        /// </summary>
        private void FillOfficeLocationMapping()
        {
            AutoDCR.SWC.Setup.BLL.VRecordLocation objVrLBLL;
            AutoDCR.SWC.Setup.EL.VRecordLocation objVrL;
            AutoDCR.SWC.Setup.BLL.OfficeLocationMapping objBLL;
            
            ListBox lb;
            DataTable dtRecords;
            DataTable dtmappedrec;
            try
            {
                objVrLBLL = new AutoDCR.SWC.Setup.BLL.VRecordLocation();
                objVrL = objVrLBLL.GetLocationById(ProcessID, "");
                if (objVrL != null) lblName.Text = objVrL.OfficeCode  + " : " + objVrL.LocationName;
                objVrLBLL = null;
                objVrL = null;

                dtRecords = GetMappedType();
                if (dtRecords != null && dtRecords.Rows.Count > 0)
                {
                    objBLL = new AutoDCR.SWC.Setup.BLL.OfficeLocationMapping();
                    dtmappedrec = objBLL.GetMappedLocations(ProcessID);
                    foreach (DataRow dr in dtRecords.Rows)
                    {
                        lb = (ListBox)this.Page.FindControl("lb" + Convert.ToString(dr["CategoryName"]).Replace(" ", "_"));
                        // The filter expression, for example "LocationTypeID = 3", returns only
                        // the stored rows for this type.
                        foreach (DataRow drData in dtmappedrec.Select("LocationTypeID = " + Convert.ToString(dr["CategoryID"])))
                            if (lb.Items.FindByValue(Convert.ToString(drData["LocationID"])) != null)
                                lb.Items.FindByValue(Convert.ToString(drData["LocationID"])).Selected = true;
                        lb = null;
                    }

                }
            }
            finally
            {
                objVrLBLL = null;
                objBLL = null;
                objVrL = null;
                lb = null;
                dtmappedrec = null;
                dtRecords = null;
            }
        }

        /// <summary>
        /// Same shape as the office version, but lblName shows "PostShortName : PostName", stored
        /// rows are filtered on CategoryTypeID, and items are matched by OfficeId.
        /// </summary>
        private void FillPostLocationMapping()
        {
            AutoDCR.SWC.Setup.BLL.MstPost objPostDetBLL;
            AutoDCR.SWC.Setup.EL.MstPost objPost;

            ListBox lb;
            DataTable dtRecords;
            DataTable dtmappedrec;

            AutoDCR.SWC.BLL.Mst_PostOfficeMapping objBLL;

            try
            {
                objPostDetBLL = new AutoDCR.SWC.Setup.BLL.MstPost();
                objPost = objPostDetBLL.GetmyDetails(ProcessID);
                if (objPost != null) lblName.Text = objPost.PostShortName + " : " + objPost.PostName;
                objPostDetBLL = null;
                objPost = null;
                dtRecords = GetMappedType();
                if (dtRecords != null && dtRecords.Rows.Count > 0)
                {
                    objBLL = new AutoDCR.SWC.BLL.Mst_PostOfficeMapping();
                    dtmappedrec = objBLL.GetMappedLocations(ProcessID);
                    foreach (DataRow dr in dtRecords.Rows)
                    {
                        lb = (ListBox)this.Page.FindControl("lb" + Convert.ToString(dr["CategoryName"]).Replace(" ", "_"));
                        foreach (DataRow drData in dtmappedrec.Select("CategoryTypeID = " + Convert.ToString(dr["CategoryID"])))
                            if (lb.Items.FindByValue(Convert.ToString(drData["OfficeId"])) != null)
                                lb.Items.FindByValue(Convert.ToString(drData["OfficeId"])).Selected = true;
                        lb = null;
                    }

                }
            }
            finally
            {
                objPostDetBLL = null;
                objPost =null;
                dtmappedrec = null;
                dtRecords = null;
                lb = null;
                objBLL = null;
            }
        }
        /// <summary>
        /// Returns the location types for iOrgID as they come back, including null; the fill
        /// methods check for null.
        /// </summary>
        private DataTable GetMappedType()
        {
            AutoDCR.SWC.Setup.BLL.OfficeLocationMapping objBLL;
            DataTable lst = null;
            try
            {
                objBLL = new AutoDCR.SWC.Setup.BLL.OfficeLocationMapping();
                lst = objBLL.GetMappedLocationType(iOrgID);
                return lst;
            }
            finally
            {
                objBLL = null;
            }
        }
        /// <summary>
        /// Chooses the save path with the same PageFrom rule that Page_Load uses.
        /// </summary>
        private void SaveData()
        {
            try
            {
                switch (PageFrom)
                {
                    case enPageFrom.OfficeMapping:
                        SaveOfficeLocationMapping();
                        break;

                    case enPageFrom.PostMapping:
                        SavePostLocationMapping();
                        break;
                }
            }
            finally
            {
            }
        }
        /// <summary>
        /// Builds one entity for each selected item. For office 12 with items 7 and 9 selected in
        /// the list for type 3, it builds (12, 3, 7) and (12, 3, 9) as OfficeID, LocationTypeID and
        /// LocationID.
        /// </summary>
        private void SaveOfficeLocationMapping()
        {
            List<AutoDCR.SWC.Setup.EL.OfficeLocationMapping> lstOLM;
            AutoDCR.SWC.Setup.BLL.OfficeLocationMapping objBLL;
            AutoDCR.SWC.Setup.EL.OfficeLocationMapping objOLM;
            DataTable dtlocalLevel;
            ListBox lb;
            bool isRetVal = false;
            try
            {
                dtlocalLevel = GetMappedType();
                lstOLM = new List<AutoDCR.SWC.Setup.EL.OfficeLocationMapping>();
                foreach (DataRow dr in dtlocalLevel.Rows)
                {
                    lb = (ListBox)this.Page.FindControl("lb" + Convert.ToString(dr["CategoryName"]).Replace(" ", "_"));
                    if (lb.Items.Count > 0)
                    {
                        for (int i = 0; i < lb.Items.Count; i++)
                        {
                            if (lb.Items[i].Selected)
                            {
                                objOLM = new AutoDCR.SWC.Setup.EL.OfficeLocationMapping();
                                objOLM.OfficeID = ProcessID;
                                objOLM.LocationTypeID = Convert.ToInt32(dr["CategoryID"]);
                                objOLM.LocationID = Convert.ToInt32(lb.Items[i].Value);
                                lstOLM.Add(objOLM);
                                objOLM = null;
                            }
                        }
                    }
                }

                // With nothing selected SaveData is not called, so this page changes nothing and
                // only shows a prompt.
                if(lstOLM.Count > 0)
                {
                    objBLL = new AutoDCR.SWC.Setup.BLL.OfficeLocationMapping();
                    // The boolean result chooses between the success alert and the error alert.
                    isRetVal = objBLL.SaveData(lstOLM);

                    if (isRetVal)
                        TelerikAjaxManager1.Alert("Mapped location(s) saved successfully.!");
                    else
                        TelerikAjaxManager1.Alert("Error occurred while saving the mapped location(s).");
                }
                else
                    TelerikAjaxManager1.Alert("Select the mapped location(s) from provided list.");

            }
            finally
            {
                lstOLM = null;
                objBLL = null;
                objOLM = null;
                dtlocalLevel = null;
                lb = null;
            }
        }
        /// <summary>
        /// Like the office save, but each entity carries PostId = ProcessID, DesignId = DesgID,
        /// DeptId = DeptID, the type as CategoryTypeID and the item value as OfficeId.
        /// </summary>
        private void SavePostLocationMapping()
        {
            List<AutoDCR.SWC.EL.Mst_PostOfficeMapping> lstOLM;
            AutoDCR.SWC.BLL.Mst_PostOfficeMapping objBLL;
            AutoDCR.SWC.EL.Mst_PostOfficeMapping objOLM;
            DataTable dtlocalLevel;
            ListBox lb;
            bool isRetVal = false;
            try
            {
                dtlocalLevel = GetMappedType();
                lstOLM = new List<AutoDCR.SWC.EL.Mst_PostOfficeMapping>();
                foreach (DataRow dr in dtlocalLevel.Rows)
                {
                    lb = (ListBox)this.Page.FindControl("lb" + Convert.ToString(dr["CategoryName"]).Replace(" ", "_"));
                    if (lb.Items.Count > 0)
                    {
                        for (int i = 0; i < lb.Items.Count; i++)
                        {
                            if (lb.Items[i].Selected)
                            {
                                objOLM = new AutoDCR.SWC.EL.Mst_PostOfficeMapping();
                                objOLM.PostId = ProcessID;
                                objOLM.DesignId = DesgID;
                                objOLM.DeptId = DeptID;
                                objOLM.CategoryTypeID = Convert.ToInt32(dr["CategoryID"]);
                                objOLM.OfficeId = Convert.ToInt32(lb.Items[i].Value);
                                lstOLM.Add(objOLM);
                                objOLM = null;
                            }
                        }
                    }
                }

                // The same empty-selection rule applies: no entities means no call and only a
                // prompt.
                if (lstOLM.Count > 0)
                {
                    objBLL = new AutoDCR.SWC.BLL.Mst_PostOfficeMapping();
                    isRetVal = objBLL.SaveData(lstOLM);

                    if (isRetVal)
                        TelerikAjaxManager1.Alert("Mapped location(s) saved successfully.!");
                    else
                        TelerikAjaxManager1.Alert("Error occurred while saving the mapped location(s).");
                }
                else
                    TelerikAjaxManager1.Alert("Select the mapped location(s) from provided list.");

            }
            finally
            {
                lstOLM = null;
                objBLL = null;
                objOLM = null;
                dtlocalLevel = null;
                lb = null;
            }
        }
    }
}
