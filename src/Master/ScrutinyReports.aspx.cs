/*
 * Builds a row of tabs, one per scrutiny report whose file exists in TempFiles under the upload
 * path, and shows the selected report's HTML in dvReport. Page_Load calls setTab on every request.
 * setTab walks a fixed list of label and file-name pairs, uses CheckPath to skip missing files,
 * creates a LinkButton per tab and calls fillReport for the selected one. A tab click runs
 * lnkTab_Click after Page_Load has rebuilt the tabs. It loads the clicked report over the default
 * and moves the selected style to its cell.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AutoDCR.SWC.BLL;
using AutoDCR.SWC.Global;
using TELRELOR.Admin;
using TELRELOR.Admin.CommonPages;

namespace TELRELOR.Admin.Master
{
    public partial class ScrutinyReports : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// Missing or empty gives 0; other text goes through Convert.ToInt64 and must be numeric.
        /// </summary>
        public long ProposalID
        {
            get
            {
                if (Request.QueryString["iProposalID"] == null | string.IsNullOrEmpty(Request.QueryString["iProposalID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt64(Request.QueryString["iProposalID"]);
                }
            }
        }

        /// <summary>
        /// Convert.ToInt16 limits the value to -32768 through 32767; non-numeric text or a value
        /// outside that range throws.
        /// </summary>
        public short ReservationID
        {
            get
            {
                if (Request.QueryString["iReservationID"] == null | string.IsNullOrEmpty(Request.QueryString["iReservationID"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt16(Request.QueryString["iReservationID"]);
                }
            }
        }

        /// <summary>
        /// Read once when the page instance is created; lnkTab_Click uses this field, while setTab
        /// reads the same setting into a local.
        /// </summary>
        string sPhysicalPath = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();



        /// <summary>
        /// Returns null rather than an empty string when the parameter is missing or empty; setTab
        /// tests this to decide how the selected tab is chosen.
        /// </summary>
        public string psFirstReportName
        {
            get
            {
                if (Request.QueryString["sFirstReportName"] == null | string.IsNullOrEmpty(Request.QueryString["sFirstReportName"]))
                {
                    return null;
                }
                else
                {
                    return Request.QueryString["sFirstReportName"];
                }
            }
        }
        #endregion
        #region Page Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too: the tab LinkButtons are created in code, so they must exist
            // again before event handling for a tab's Click handler to fire.
            setTab();
        }
        #endregion

        private string setTab()
        {
            string sFirstReport = "";

            TableRow tblRow = new TableRow();
            bool IsDataPresent = false;
            string sPhysicalPath = AutoDCR.SWC.Global.Config.UploadedFilePhysicalPath();

            string sFiles = "";

            // Entries are separated by # and each holds a tab label and a file base name separated
            // by $; e.g. Summary$CheckList gives a tab labelled Summary for the CheckList file.
            sFiles = "Summary$CheckList#Detail$PlotArea#Objection$FailedList#Land Division$LD_AMG#PreDCR_Report$PreDCR";
            if (sFiles.Contains("$") & sFiles.Contains("#"))
            {
                String[] firstSplit = null;
                firstSplit = sFiles.Split('#');
                if (firstSplit.Length > 0)
                {
                    LinkButton lnkTab = new LinkButton();
                    TableCell cell = new TableCell();
                    int liCount = 0;
                    int j = 0;
                    for (j = 0; j <= firstSplit.Length - 1; j++)
                    {
                        String[] secondSplit = null;
                        secondSplit = firstSplit[j].Split('$');
                        // An entry without a $ has no file name and is skipped.
                        if (secondSplit.Length > 1)
                        {
                            if (CheckPath(sPhysicalPath, secondSplit[1]))
                            {
                                cell = new TableCell();
                                cell.Attributes.Add("bgcolor", "#eeeeee");
                                lnkTab = new LinkButton();
                                // When the query names a report, only the tab with that file name
                                // is selected and filled; if that file has no tab, no tab is
                                // selected.
                                if (!string.IsNullOrEmpty(psFirstReportName))
                                {
                                    sFirstReport = psFirstReportName;
                                    if (secondSplit[1] == psFirstReportName)
                                    {
                                        cell.CssClass = "menuDynSelect";
                                        fillReport(sPhysicalPath, secondSplit[1]);

                                    }
                                    else
                                    {
                                        cell.CssClass = "menuUnDynSelect";
                                    }

                                }
                                else if (string.IsNullOrEmpty(sFirstReport))
                                {
                                    // With no requested report, the first tab whose file exists is
                                    // selected and filled; sFirstReport is empty only until that
                                    // happens.
                                    sFirstReport = secondSplit[1];
                                    cell.CssClass = "menuDynSelect";
                                    fillReport(sPhysicalPath, secondSplit[1]);

                                }
                                else
                                {
                                    cell.CssClass = "menuUnDynSelect";
                                }


                                lnkTab.Text = secondSplit[0];
                                // The button ID is the file base name; lnkTab_Click reads it back
                                // to know which report to load.
                                lnkTab.ID = secondSplit[1];
                                lnkTab.Click += new EventHandler(lnkTab_Click);

                                cell.Controls.Add(lnkTab);

                                tblRow.Cells.Add(cell);
                                IsDataPresent = true;
                                liCount = 1 + liCount;
                            }
                        }
                    }

                }

                // If no report file exists, the tab table stays empty and dvReport shows a message
                // instead, when it is visible.
                if (!IsDataPresent)
                {
                    if (dvReport.Visible)
                    {
                        dvReport.InnerText = "Report(s) is not available";
                    }
                }
                else
                {
                    tabTabs.Rows.Add(tblRow);
                }
            }

            else
            {
                lblError.Text = "Contact to Administrator.";
            }

            // Returns the requested name when one was given, otherwise the first available file
            // name, or an empty string if none exists.
            return sFirstReport;
        }


        /// <summary>
        /// True when the file exists under TempFiles with a .enc, .html or .htm extension. A report
        /// present only as .enc still gets a tab, but fillReport reads only .html and .htm and
        /// shows its not-available text for it.
        /// </summary>
        private bool CheckPath(string sPhysicalPath, string filename)
        {
            string sPath = "TempFiles";
            string sFileToCheck = sPhysicalPath + sPath + "/" + filename;
            if (System.IO.File.Exists(sFileToCheck + ".enc"))
            {
                return true;
            }
            if (System.IO.File.Exists(sFileToCheck + ".html"))
            {
                return true;
            }
            if (System.IO.File.Exists(sFileToCheck + ".htm"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void lnkTab_Click(object sender, EventArgs e)
        {
            LinkButton lnkBtn = (LinkButton)sender;
            hidFlNm.Value = lnkBtn.ID;
            fillReport(sPhysicalPath, hidFlNm.Value);
            // The LinkButton sits in a TableCell inside the TableRow, so Parent.Parent is the tab
            // row; every cell is reset before the clicked one is marked selected.
            TableRow trow = (TableRow)lnkBtn.Parent.Parent;
            foreach (TableCell trc in trow.Cells)
            {
                trc.CssClass = "menuUnDynSelect";
            }
            TableCell tcall = (TableCell)lnkBtn.Parent;
            tcall.CssClass = "menuDynSelect";
        }

        /// <summary>
        /// Does nothing for an empty file name or when dvReport is hidden; otherwise a .html file
        /// is preferred over .htm.
        /// </summary>
        private void fillReport(string sPhysicalPath, string filename)
        {
            string sPath = "TempFiles";
            if (!string.IsNullOrEmpty(filename))
            {
                string sFilePath = sPhysicalPath + sPath + "/" + filename;
                string filecontents = null;
                if (dvReport.Visible)
                {
                    if (System.IO.File.Exists(sFilePath + ".html"))
                    {
                        filecontents = "";
                        // Unicode replacement characters (U+FFFD) in the file text become spaces;
                        // the text is placed into dvReport as markup, not encoded.
                        filecontents = System.IO.File.ReadAllText(sFilePath + ".html").Replace("\uFFFD", " ");
                        dvReport.InnerHtml = filecontents;
                    }
                    else if (System.IO.File.Exists(sFilePath + ".htm"))
                    {
                        filecontents = "";
                        filecontents = System.IO.File.ReadAllText(sFilePath + ".htm").Replace("\uFFFD", " ");
                        dvReport.InnerHtml = filecontents;
                    }
                    else
                    {
                        dvReport.InnerText = "Report is Not available";
                        dvReport.Attributes.Add("Style", "font-family:verdana;color:Blue;");
                    }
                }
            }
        }

        /// <summary>
        /// True when iStatus exactly equals one of the #-separated entries of sReportNotShow; e.g.
        /// 3#5 with 5 gives true, and with 35 gives false.
        /// </summary>
        private bool checkDWGStatus(string sReportNotShow, string iStatus)
        {
            string[] sReportNotShowSplit = null;
            bool bflag = false;
            bflag = false;
            int i = 0;
            sReportNotShowSplit = sReportNotShow.Split('#');
            if (sReportNotShowSplit.Length > 0)
            {
                for (i = 0; i <= sReportNotShowSplit.Length - 1; i++)
                {
                    if (iStatus == sReportNotShowSplit[i])
                    {
                        bflag = true;
                        break;
                    }
                }
            }
            return bflag;
        }
    }
}
