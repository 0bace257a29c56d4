/*
 * Reads MessageId from the query string and renders that message's routing history into the
 * litHTML literal, one section per flow group numbered from 1 to the count GetMaxFlowGroup
 * returns. For each group, every row from GetFlowGroup becomes an HTML card showing the target
 * name, the elapsed time and the inward and outward dates, and the cards are dealt across four
 * columns. Each section gets a header row holding the group number, a time-taken string and a Show
 * link, followed by the hidden column block. lblTotalTime is overwritten on every row, so it ends
 * up holding the value computed for the last row of the last group.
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
using AutoDCR.SWC.Global;
using AutoDCR.SWC.BLL;
using AutoDCR.SWC.EL;
using System.Data.OleDb;

namespace TELRELOR.Admin.CommonPages
{
    public partial class flowPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 returns 0 when the MessageId parameter is absent and throws a
            // FormatException when it is not numeric.
            fillFlowLayoutData(Convert.ToInt32(Request.QueryString["MessageId"]));
        }

        /*
         * Function Name: fillFlowLayoutData
         * Purpose: This function will display flow layout details for particular submission message.
        */
        public void fillFlowLayoutData(int piMessageId)
        {
            MsgFlow loMsgFlow = new MsgFlow();
            DataTable loDtMsgFlow = null;
            // liDivNoOfCols fixes the layout at four columns, and liIterationCount counts how many
            // cards have been placed in the current row of four.
            int liMaxGroupFlow = 0, liIterationCount = 0, liDivNoOfCols = 4;
            short liLoop1 = 0;
            string lsWorkFlow, lsWorkFlow1, lsWorkFlow2, lsWorkFlow3, lsWorkFlow4, lsInwardDate = null, lsOutwardDate = null;
            string lsImgPath = null, lsImgHTML = null, lsDesignat = null;
            string lsDivHTML = null, lsTime = null, lsDays = null;

            // When the message has no flow groups, this returns 0, the loop below never runs and
            // litHTML is left unchanged.
            liMaxGroupFlow = loMsgFlow.GetMaxFlowGroup(piMessageId, "");
             
            for (liLoop1 = 1; liLoop1 <= liMaxGroupFlow; liLoop1++)
            {
                DateTime ldtStartTime, ldtEndTime;
                TimeSpan loTotalDays;
                Int32 liDays, liHours, liMinutes;
                int liRowCounter = 1;
                int liDesignatCounter = 1;
                // These are reset for each group so that one group's cards and columns do not
                // carry into the next section.
                lsDivHTML = null;
                lsWorkFlow = null;
                lsTime = null;
                lsWorkFlow4 = null;
                lsWorkFlow3 = null;
                lsWorkFlow2 = null;
                lsWorkFlow1 = null;
                liIterationCount = 0;

                loDtMsgFlow = loMsgFlow.GetFlowGroup(piMessageId, liLoop1, true, (int)clsMsgFlow.Flow_Group_Delay.All_Flow_Groups, "");

                foreach (DataRow dr in loDtMsgFlow.Rows)
                {
                    liIterationCount++;
                    DateTime InwardDate = new DateTime();
                    DateTime OutwardDate = new DateTime();
                    InwardDate = Convert.ToDateTime(dr["InwardDate"]);
                    // A year of 1900 or earlier counts as no date here, so lsInwardDate keeps
                    // whatever value an earlier row or group left in it.
                    if (InwardDate.Year > 1900)
                    {
                        lsInwardDate = dr["InwardDate"].ToString();
                    }

                    OutwardDate = Convert.ToDateTime(dr["OutwardDate"]);
                    if (OutwardDate.Year > 1900)
                    {
                        lsOutwardDate = dr["OutwardDate"].ToString();
                    }
                    else
                    {
                        lsOutwardDate = "-";
                    }

                    // When the outward date carries the 1900 marker the step is still open, so its
                    // elapsed time is measured up to the current time.
                    ldtStartTime = Convert.ToDateTime(dr["InwardDate"]);
                    if (Convert.ToDateTime(dr["OutwardDate"]).Year != 1900)
                        ldtEndTime = Convert.ToDateTime(dr["OutwardDate"]);
                    else
                        ldtEndTime = DateTime.Now;

                    loTotalDays = ldtEndTime.Subtract(ldtStartTime);
                    liDays = loTotalDays.Days;
                    liHours = loTotalDays.Hours;
                    liMinutes = loTotalDays.Minutes;

                    // The arguments are the same on every row, so the header row after the loop
                    // uses the value computed for this group.
                    lsTime = loMsgFlow.GetTotalFlowTime(piMessageId, liLoop1, false, false, (int)clsMsgFlow.Flow_Group_Delay.All_Flow_Groups, "");
                    lblTotalTime.Text = loMsgFlow.GetTotalFlowTime(piMessageId, liLoop1, false, true, (int)clsMsgFlow.Flow_Group_Delay.All_Flow_Groups, "");

                    lsDays = "";
                    if (liDays > 0)
                        lsDays = liDays + "days ";

                    if (liHours > 0)
                        lsDays += liHours + "hrs ";

                    if (liMinutes > 0)
                        lsDays += liMinutes + "min ";
                    if (String.IsNullOrEmpty(lsDays))
                        lsDays = "0min";

                    // Every status other than Returned gets the forward arrow image, and Returned
                    // gets the left arrow image. When source and target are the same person, the
                    // description text is left empty.
                    if (dr["FlowStatus"].ToString() != ((int)clsMsgFlow.Flow_Status.Returned).ToString())
                    {
                        lsImgPath = Config.ImagePath() + "/Flow_Images/arrow.gif";
                        if (dr["SourceName"].ToString() != dr["TargetName"].ToString())
                        {
                            // This text becomes the card header's tooltip; it is HTML-encoded only
                            // where it is placed into the title attribute below.
                            lsWorkFlow = "Send from " + dr["SourceName"] + " (" + dr["SourceDesignationName"] + ") to " + dr["TargetName"] + " (" + dr["TargetDesignationName"] + ")";
                        }
                        else
                        {
                            lsWorkFlow = "";
                        }
                    }
                    else if (dr["FlowStatus"].ToString() == ((int)clsMsgFlow.Flow_Status.Returned).ToString())
                    {
                        lsImgPath = Config.ImagePath() + "/Flow_Images/arrowleft.gif";
                        if (dr["SourceName"].ToString() != dr["TargetName"].ToString())
                        {
                            lsWorkFlow = "Returned from " + dr["SourceName"].ToString() + " to " + dr["TargetName"].ToString();
                            lsWorkFlow = "Returned from " + dr["SourceName"].ToString() + " (" + dr["SourceDesignationName"].ToString() + ") to " + dr["TargetName"].ToString() + " (" + dr["TargetDesignationName"].ToString() + ")";
                        }
                        else
                        {
                            lsWorkFlow = "";
                        }
                    }

                    // The target name is cut to 20 characters plus "..", so a 25-character name
                    // keeps only its first 20 characters. The cut happens before encoding, so no
                    // HTML entity is split.
                    lsDesignat = dr["TargetName"].ToString();
                    
                    if (lsDesignat.Length > 20)
                        lsDesignat = lsDesignat.Substring(0, 20) + "..";
                    lsDesignat = HttpUtility.HtmlEncode(lsDesignat);

                    // liRowCounter equals the row count only on the group's final row. The final
                    // row of the final group is the current step, so it gets a green border and
                    // the check image.
                    if (liRowCounter == loDtMsgFlow.Rows.Count & liLoop1 == liMaxGroupFlow)
                    {
                        lsImgHTML = "<img src='" + Config.ImagePath() + "Flow_Images/check.gif' alt='' class='ImageClass' align='right'/>";
                        lsWorkFlow = "<div class='portlet' style='border-color:Green; border-width:0.2em;' ><div title='" + HttpUtility.HtmlEncode(lsWorkFlow) + "' class='portlet-header'>" + lsImgHTML +
                                            "<span style='text-align: left; width: 48%;'>" + lsDesignat + "</span><br /><div style='text-align: center;width:100%;'>" + lsDays + "</div></div><div class='portlet-content'>I/w:" + Config.convertdate(lsInwardDate) + "<br />O/w:" +
                                            (Convert.ToDateTime(dr["OutwardDate"]).Year == 1900 ? "-" : Config.convertdate(dr["OutwardDate"].ToString())) + "</div></div>";

                    }
                    else if (liRowCounter == loDtMsgFlow.Rows.Count)
                    {
                        // The final row of any earlier group gets the stop image and a plain thick
                        // border.
                        lsImgHTML = "<img src='" + Config.ImagePath() + "Flow_Images/FlowStop.gif' alt='' class='ImageClass' align='right'/>";
                        lsWorkFlow = "<div class='portlet' style='border-width:0.2em;' ><div title='" + HttpUtility.HtmlEncode(lsWorkFlow) + "' class='portlet-header'>" + lsImgHTML +
                                             "<span style='text-align: left; width: 48%;'>" + lsDesignat + "</span><br /><div style='text-align: center;width:100%;'>" + lsDays + "</div></div><div class='portlet-content'>I/w:" + Config.convertdate(lsInwardDate) + "<br />O/w: " +
                                             ((Convert.ToDateTime(dr["OutwardDate"]).Year == 1900) ? "-" : Config.convertdate(dr["OutwardDate"].ToString())) + "</div></div>";
                    }
                    else
                    {
                        // Middle rows use the outward text computed above, and a "-" placeholder
                        // is shown without date conversion.
                        string temp = lsOutwardDate;
                        if (lsOutwardDate != "-")
                            temp = Config.convertdate(lsOutwardDate);
                        lsImgHTML = "<img src='" + lsImgPath + "' alt='' class='ImageClass' align='right' /> ";
                        lsWorkFlow = "<div class='portlet'><div title='" + HttpUtility.HtmlEncode(lsWorkFlow) + "' class='portlet-header'>" + lsImgHTML +
                                            "<span style='text-align: left; width: 48%;'>" + lsDesignat + "</span><br /><div style='text-align: center;width:100%;'>" + lsDays +
                                            "</div></div><div class='portlet-content'>I/w:" + Config.convertdate(lsInwardDate) + "<br />O/w:" + temp + "</div></div>";
                    }
                    // For rejected rows, everything before the first "><div title='" is the card's
                    // opening portlet tag. Replacing it gives a red border; for example, "<div
                    // class='portlet'" becomes "<div class='portlet' style='border-color:Red;
                    // border-width:0.2em;'".
                    if (dr["FlowStatus"].ToString() == ((int)clsMsgFlow.Flow_Status.Rejected).ToString())
                    {
                        int pos = 0;
                        pos = lsWorkFlow.IndexOf("><div title='");
                        string s = lsWorkFlow.Substring(0, pos);
                        string rep = s.Replace(s, "<div class='portlet' style='border-color:Red; border-width:0.2em;'");
                        lsWorkFlow = lsWorkFlow.Replace(s, rep);
                    }

                    // Cards are dealt round-robin, so rows 1 to 4 go to columns 1 to 4 and row 5
                    // goes back to column 1.
                    if (liDesignatCounter == 1)
                        lsWorkFlow1 = lsWorkFlow1 + lsWorkFlow;
                    else if (liDesignatCounter == 2)
                        lsWorkFlow2 = lsWorkFlow2 + lsWorkFlow;
                    else if (liDesignatCounter == 3)
                        lsWorkFlow3 = lsWorkFlow3 + lsWorkFlow;
                    else if (liDesignatCounter == 4)
                        lsWorkFlow4 = lsWorkFlow4 + lsWorkFlow;

                    liRowCounter++;

                    liDesignatCounter++;
                    // After every fourth card, both counters restart so that the next card goes to
                    // the first column.
                    if (liDivNoOfCols == liIterationCount)
                    {
                        liDesignatCounter = 1;
                        liIterationCount = 0;
                    }

                    // The block is rebuilt after every row, and only the version built after the
                    // group's last row is used. If the group has no rows, lsDivHTML stays null and
                    // only the header row is appended. The block's id divSubmissionN shares its
                    // number N with the Show anchor's id SubmissionN.
                    lsDivHTML = "<div id='divSubmission" + liLoop1 + "' style='width:800px;display:none;'>" +
                                 "<div class='column' style=\"left:1%;\" >" + lsWorkFlow1 + "</div>" +
                                 "<div class='column' style=\"left:25%;\">" + lsWorkFlow2 + "</div>" +
                                 "<div class='column' style=\"left:50%;\">" + lsWorkFlow3 + "</div>" +
                                 "<div class='column' style=\"left:74%;\">" + lsWorkFlow4 + "</div>" + 
                                 "</div>";
                }
                // End of First FOR Each Loop
                litHTML.Text = litHTML.Text + "<div class='showHide' style='width: 95%; text-align: center;'><table style='width: 95%;'><tr><td style='width: 40%;color:Blue;'>Submission" + liLoop1 + 
                    "<br/></td><td style='width: 40%;color:Blue; '>Time Taken: " + lsTime + " </td><td align='right'><a id='Submission" + liLoop1 + 
                    "' style='text-align: right;  color: Blue; cursor: hand;'>Show</a><br/></td> </tr></table> </div><br />" + lsDivHTML;
            }   // End Of First For Loop
        }
    }
}
