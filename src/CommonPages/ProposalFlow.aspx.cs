/*
 * Renders the routing history of a message thread as HTML into the ltrFlow literal. On first load,
 * when MessageId is positive, CreateFlowByTable queries all messages in the same thread,
 * optionally filtered by message type and subtype. For each message it writes a heading block;
 * then, for each distinct flow group, it writes a submission block listing each step's person,
 * inward/outward dates, elapsed time and status icon. The helper methods return HTML fragments
 * that open div elements which CreateFlowByTable later closes, so their call order and the closing
 * strings must stay matched.
 */
using System;

namespace TELRELOR.Admin.CommonPages
{
    public partial class ProposalFlow : System.Web.UI.Page
    {
        /// <summary>
        /// Returns 0 when MessageId is missing or fails int.TryParse, which also rejects values
        /// beyond the Int32 range; Page_Load builds nothing unless the value is positive.
        /// </summary>
        public long iMessageId
        {
            get
            {
                if (Request.QueryString["MessageId"] == null || string.IsNullOrEmpty(Request.QueryString["MessageId"]))
                    return 0;
                else
                {
                    int iCheck;
                    if (int.TryParse(Request.QueryString["MessageId"], out iCheck))
                        return Convert.ToInt64(Request.QueryString["MessageId"]);
                    else
                        return 0;
                }
            }
        }
        /// <summary>
        /// -1 means no type filter. Any parseable value, including 0, adds a MsgTypId condition in
        /// CreateFlowByTable.
        /// </summary>
        public int iMsgTypId
        {
            get
            {
                if (Request.QueryString["iMsgTypId"] == null || string.IsNullOrEmpty(Request.QueryString["iMsgTypId"]))
                    return -1;
                else
                {
                    int iCheck;
                    if (int.TryParse(Request.QueryString["iMsgTypId"], out iCheck))
                        return Convert.ToInt32(Request.QueryString["iMsgTypId"]);
                    else
                        return -1;
                }
            }
        }
        /// <summary>
        /// -1 means no subtype filter, as with iMsgTypId.
        /// </summary>
        public int iMsgSubTypId
        {
            get
            {
                if (Request.QueryString["iMsgSubTypId"] == null || string.IsNullOrEmpty(Request.QueryString["iMsgSubTypId"]))
                    return -1;
                else
                {
                    int iCheck;
                    if (int.TryParse(Request.QueryString["iMsgSubTypId"], out iCheck))
                        return Convert.ToInt32(Request.QueryString["iMsgSubTypId"]);
                    else
                        return -1;
                }
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // Folder holding the status and legend icons referenced by the generated img tags.
                string sImagePath = AutoDCR.SWC.Global.Config.ImagePath() + "Flow_Images";

                if (iMessageId > 0)
                {
                    CreateFlowByTable(sImagePath, iMessageId);
                }
            }

        }
        /// <summary>
        /// Table Design based functions
        /// </summary>
        private void CreateFlowByTable(string sImagePath, long iMessageId)
        {
            // Builds out_Flow in nested loops: messages in the thread, then flow groups per
            // message, then flow rows per group. outDetailsFlow collects one group's rows and
            // outSubmissionFlow collects one message's groups. Each is reset after being appended,
            // so nothing carries into the next iteration.
            System.Data.DataTable dtMessageData;
            // Selects every message that shares a thread with the given message, including the
            // given one.
            string sQuery = "select Subject,MsgTypId ,MsgSubTypId,MsgId from message where threadid in (select threadid from message where MsgId=" + iMessageId + ")";

            // Filters are added only for values above -1, so 0 is treated as a real filter value.
            if (iMsgTypId > -1)
                sQuery += " and MsgTypId = " + iMsgTypId;
            if (iMsgSubTypId > -1)
                sQuery += " and MsgSubTypId = " + iMsgSubTypId;

            dtMessageData = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(sQuery);


            string out_Flow = "";
            string out_SubFlow = "";
            string outSubmissionFlow = "";
            string outDetailsFlow = "";
            if (dtMessageData.Rows.Count > 0)
            {
                foreach (System.Data.DataRow drMes in dtMessageData.Rows)
                {
                    TimeSpan dmainSubmission = new TimeSpan();

                    string sFlowName = drMes["Subject"].ToString().Replace("_", " ");
                    // Messages of type 3 get a fixed heading instead of their subject.
                    if (drMes["MsgTypId"].ToString() == "3")
                        sFlowName = "Building Planning";
                    // Opens the heading's outer, collapse, row and right-column divs; the closing
                    // string appended after the group loop ends them.
                    out_SubFlow = SetHeadingForFlow(sFlowName, sImagePath);
                    out_Flow += out_SubFlow;
                    out_SubFlow = "";
                    System.Data.DataTable dtFlowCount = new System.Data.DataTable();
                    // Each distinct FlowGroup becomes one numbered submission block. The number of
                    // groups is the total that GetImageName compares against to find the last
                    // group.
                    string sFlowCount = "select distinct FlowGroup  from Message_Flow where MsgId = " + Convert.ToInt64(drMes["MsgId"]) + "";
                    dtFlowCount = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(sFlowCount);
                    int TotalFlowCount = dtFlowCount.Rows.Count;
                    int TotalCurFlowCount = 0;
                    if (TotalFlowCount > 0)
                    {
                        foreach (System.Data.DataRow drCount in dtFlowCount.Rows)
                        {
                            TotalCurFlowCount++;
                            System.Text.StringBuilder sbCommand = new System.Text.StringBuilder();
                            System.Data.DataTable dtFlowData = new System.Data.DataTable();
                            TimeSpan dttotalSubmissionTime = new TimeSpan();

                            // Returns the rows of one group in FlowId order, one per flow target,
                            // with $ in person names replaced by spaces. This ordering decides
                            // which row counts as the last one when the icon is chosen.
                            sbCommand = sbCommand.Append("select InwardDate,OutwardDate,replace(P.Name,'$',' ')  as PersonName,FlowStatus,FlowGroup,MF.Remarks from Message_Flow MF");
                            sbCommand = sbCommand.Append(" inner join Message_Flow_Target MFT on MF.FlowId  = MFT.FlowId ");
                            sbCommand = sbCommand.Append(" inner join person P on P.PersonId = MFT.TargetId ");
                            sbCommand = sbCommand.Append(" where MF.MsgId = " + Convert.ToInt64(drMes["MsgId"]));
                            sbCommand = sbCommand.Append(" and FlowGroup = " + Convert.ToInt32(drCount["FlowGroup"]));
                            sbCommand = sbCommand.Append(" Order by MF.FlowId");
                            dtFlowData = AutoDCR.SWC.Setup.BLL.clsSetupCommon.GetCommonSql(sbCommand.ToString());
                            int FlowCount = dtFlowData.Rows.Count;
                            int CurFlowCount = 0;
                            if (FlowCount > 0)
                            {
                                int totalTimeDifferenceinDays = 0, totalTimeDifferenceinHrs = 0, totalTimeDifferenceinMins = 0;
                                foreach (System.Data.DataRow dr in dtFlowData.Rows)
                                {
                                    CurFlowCount += 1;
                                    DateTime dtInWardDate = Convert.ToDateTime(dr["InwardDate"]);
                                    DateTime dtOutWardDate = Convert.ToDateTime(dr["OutwardDate"]);
                                    string sIWDt = "-", sOWDt = "-";
                                    // Dates in or before 1900 are shown as "-". A missing outward
                                    // date is replaced by the current time, so an open step's
                                    // elapsed time runs up to now.
                                    if (dtInWardDate.Year > 1900)
                                        sIWDt = Ordinal(dtInWardDate.Day) + " " + dtInWardDate.ToString("MMM yyyy hh:mm tt");
                                    if (dtOutWardDate.Year > 1900)
                                        sOWDt = Ordinal(dtOutWardDate.Day) + " " + dtOutWardDate.ToString("MMM yyyy hh:mm tt");
                                    else
                                        dtOutWardDate = System.DateTime.Now;


                                    // Traced: inward 09:00 and outward 11:30 the next day give 1
                                    // day 2 hrs 30 min, shown as "1 Days 2 Hrs 30 Min ". Seconds
                                    // are shown, as in "45 Sec", only when days, hours and minutes
                                    // are all zero.
                                    TimeSpan dtdifference = dtOutWardDate.Subtract(dtInWardDate);
                                    // The group total sums every row's span, regardless of whether
                                    // the spans overlap.
                                    dttotalSubmissionTime = dttotalSubmissionTime.Add(dtdifference);
                                    dmainSubmission = dmainSubmission.Add(dtdifference);
                                    totalTimeDifferenceinDays = dtdifference.Days;
                                    totalTimeDifferenceinHrs = dtdifference.Hours;
                                    totalTimeDifferenceinMins = dtdifference.Minutes;

                                    string sTotalTime = "";
                                    if (totalTimeDifferenceinDays > 0)
                                        sTotalTime = totalTimeDifferenceinDays + " Days ";
                                    if (totalTimeDifferenceinHrs > 0)
                                        sTotalTime = sTotalTime + totalTimeDifferenceinHrs + " Hrs ";

                                    if (totalTimeDifferenceinMins > 0)
                                        sTotalTime = sTotalTime + totalTimeDifferenceinMins + " Min ";
                                    if (sTotalTime == "")
                                        sTotalTime = dtdifference.Seconds + " Sec";

                                    // Passes the group and row positions so GetImageName can mark
                                    // the last row of each group and the last row of the last
                                    // group.
                                    outDetailsFlow += setDetailsFlowTag(sIWDt, sOWDt, sImagePath, dr["PersonName"].ToString(), sTotalTime, dr["FlowStatus"].ToString(), TotalFlowCount, TotalCurFlowCount, FlowCount, CurFlowCount, dr["remarks"].ToString());
                                }
                            }

                            // Days is a whole-day count and Hours the remainder, so a group total
                            // of 26 hours shows as "1 Days 2 Hrs ".
                            int totalSubTimeDifferenceinDays = 0, totalSubTimeDifferenceinHrs = 0, totalSubTimeDifferenceinMins = 0;
                            totalSubTimeDifferenceinDays = dttotalSubmissionTime.Days;
                            totalSubTimeDifferenceinHrs = dttotalSubmissionTime.Hours;
                            totalSubTimeDifferenceinMins = dttotalSubmissionTime.Minutes;

                            string TotalSubTime = "";
                            if (totalSubTimeDifferenceinDays > 0)
                                TotalSubTime = totalSubTimeDifferenceinDays + " Days ";
                            if (totalSubTimeDifferenceinHrs > 0)
                                TotalSubTime = TotalSubTime + totalSubTimeDifferenceinHrs + " Hrs ";

                            if (totalSubTimeDifferenceinMins > 0)
                                TotalSubTime = TotalSubTime + totalSubTimeDifferenceinMins + " Min ";
                            if (TotalSubTime == "")
                                TotalSubTime = dttotalSubmissionTime.Seconds + " Sec";

                            // The submission header opens three divs, which the three closing tags
                            // appended here end. The header is prepended after the rows because
                            // the group's total time is known only then.
                            outDetailsFlow = setSubmissionTag(Convert.ToInt32(drCount["FlowGroup"]), sFlowName.Replace(" ", ""), sImagePath, TotalSubTime) + outDetailsFlow + "</div></div></div>";
                            outSubmissionFlow += outDetailsFlow;
                            outDetailsFlow = "";
                        }
                    }

                    // Closes the right column, adds a spacer, then closes the row, collapse and
                    // outer divs opened by SetHeadingForFlow.
                    out_Flow = out_Flow + outSubmissionFlow + " </div><div class='col-md-12' style='height: 20px'></div> </div> </div> </div>";
                    outSubmissionFlow = "";
                }
            }
            // Stays empty when no messages match, which leaves the literal blank.
            ltrFlow.Text = out_Flow;
        }
        /// <summary>
        /// Proposal Heading
        /// </summary>
        private string SetHeadingForFlow(string sFlowname, string sImagePath)
        {
            // Returns the opening markup for one message: a clickable bar that toggles the
            // collapsible element whose id is widget plus the name with spaces removed, a legend
            // of the four icons, and an open right-hand column for the submission blocks.
            string out_Flow = "";
            out_Flow = "<div class='' style='border: 0px'>"
                       + "<table style='width: 100%; height: 100%;'>"
                       + "<tr><td width='96%'>"
                       + "<a data-toggle='collapse' href='#widget";
            // The link target and the element id use the same space-free, encoded name, so the two
            // must be built identically for the toggle to find its element.
            out_Flow += System.Web.HttpUtility.HtmlAttributeEncode(sFlowname.Replace(" ", ""));
            out_Flow += "' aria-expanded='true' aria-controls='widget" + System.Web.HttpUtility.HtmlAttributeEncode(sFlowname.Replace(" ", "")) + "'>"
                       + "<table style='width: 100%; height: 100%;' class='widget-title'>"
                       + "<tr><td width='15%' height='30px' style='background-color: #056271;' align='center' valign='middle'><span style='color: White;'>";
            out_Flow += System.Web.HttpUtility.HtmlEncode(sFlowname);
            out_Flow += "</span></td>"
                       + "<td width='80%' height='100%' style='background-color: #e4e4e4;'><i class='fa fa-chevron-up pull-right'></i></td></tr></table></a></td></tr></table>"
                       + "<div class='widget-main collapse in' id='widget" + System.Web.HttpUtility.HtmlAttributeEncode(sFlowname.Replace(" ", "")) + "' style='background-color: #F2F2F2'>"
                       + "<div class='row'>"
                       + "<div class='col-md-2 col-lg-2 col-sm-2 well marginSpace' id='Div1'>"
                       + "<p><img src='" + sImagePath + "/Icon1.png' />&nbsp;Proposal Forwarded</p>"
                       + "<p><img src='" + sImagePath + "/icon3.png' />&nbsp;Proposal Returned</p>"
                       + "<p><img src='" + sImagePath + "/icon2.png' />&nbsp;Proposal Holder</p>"
                       + "<img src='" + sImagePath + "/icon4.png' />&nbsp;Flow Ends</div>";
            out_Flow += "<div class='col-md-10 col-lg-10 col-sm-10'>";
            return out_Flow;
        }
        /// <summary>
        /// Proposal Submission Set
        /// </summary>
        private string setSubmissionTag(int flowCount, string sFlowName, string sImagePath, string sTotalsubmissionTime)
        {
            string out_Flow = "";

            // Returns a header row for one flow group, such as "2<sup>nd</sup> Submission", with
            // its elapsed time and a pair of minus/plus images, then opens three divs for the
            // caller to close. The div id, both image ids and the key passed to showingData and
            // hidingData all derive from Submission plus the flow name plus the group number. The
            // plus image starts hidden.
            out_Flow = out_Flow
                       + "<div class='form-group'>"
                       + "<div class='col-md-12 col-lg-12 col-sm-12'>"
                       + "<span>&nbsp;&nbsp;&nbsp;"
                       + "<b>" + Ordinal(flowCount) + " Submission</span>&nbsp;"
                       + "<img src='" + sImagePath + "/icon5.png' id=\"Img" + "Submission" + System.Web.HttpUtility.HtmlAttributeEncode(sFlowName) + flowCount + "Minus\""
                       + " onclick=\"showingData(this,'"
                       + System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode("Submission" + sFlowName + flowCount)) + "');\" />"
                       + "<img src='" + sImagePath + "/icon6.png' onclick=\"hidingData(this,'"
                       + System.Web.HttpUtility.HtmlAttributeEncode(System.Web.HttpUtility.JavaScriptStringEncode("Submission" + sFlowName + flowCount)) + "');\" id=\"Img" + "Submission" + System.Web.HttpUtility.HtmlAttributeEncode(sFlowName) + flowCount + "Plus\" style='display: none' />"
                       + " &nbsp;&nbsp;&nbsp;&nbsp;Elapsed time since submission :</b>";
            out_Flow += sTotalsubmissionTime;

            out_Flow += "</div></div>";

            out_Flow += "<div class='form-group' id='Div" + "Submission" + System.Web.HttpUtility.HtmlAttributeEncode(sFlowName) + flowCount + "'>";

            out_Flow += "<div class='widget' style='border: 0px'>" +
                        "<div class='widget-main collapse in'>";


            return out_Flow;
        }
        /// <summary>
        /// Proposal Detail Tag
        /// </summary>
        private string setDetailsFlowTag(string sIWDate, string sOWDate, string sImagePath, string sName, string sTotalTime, string sFlowStatus, int iTotalSubCount, int iCurSubCount, int iTotalMainCount, int iCurMainCount, string sRemarks)
        {
            string out_Flow = "";
            // Returns one step cell containing the person name with the elapsed time in brackets,
            // a hover popover and the status icon from GetImageName. The popover shows the
            // inward/outward dates as its title and the remarks as its content. The remarks are
            // HTML-encoded, then the whole content is attribute-encoded because it sits inside
            // data-content.
            out_Flow += " <div class='col-md-4 col-lg-4 col-sm-4 clearfix' style='height: 40px;padding:4px'>"
                       + " <table width='90%' class='HeadColor'>"
                       + " <tr><td width='80%'></td><td width='10%'></td></tr>"
                       + "<tr><td><div class='clearfix' style='padding: 0px; margin: 0px;margin-left:4px;' data-toggle='popover' data-html='true' data-title=\"<span style='font-size:13px;'><label style='font-style:italic;'>I/W :</label> &nbsp; "
                       + sIWDate + "</span><hr><span style='font-size:13px'><label>O/W:</label>&nbsp; " + sOWDate + "</span>\" data-placement='top' data-trigger='hover' data-content=\"" + System.Web.HttpUtility.HtmlAttributeEncode("<div class='col-md-12'> " + System.Web.HttpUtility.HtmlEncode(sRemarks) + "</div>") + "\"> " + System.Web.HttpUtility.HtmlEncode(sName) + "<br />"
                       + "(" + sTotalTime + ")</div>"
                       + "</td>"
                       + "<td><div class='clearfix'><img src='" + sImagePath + "/" + GetImageName(sFlowStatus, iTotalSubCount, iCurSubCount, iTotalMainCount, iCurMainCount) + "' />"
                       + "</td></tr></table></div>";

            return out_Flow;
        }
        /// <summary>
        /// Return Image Name
        /// </summary>
        private string GetImageName(string sStatus, int iTotalSubCount, int iCurSubCount, int iTotalMainCount, int iCurMainCount)
        {
            // sStatus must hold a numeric Flow_Status value, or Convert.ToInt16 throws.
            AutoDCR.SWC.EL.clsMsgFlow.Flow_Status Status = (AutoDCR.SWC.EL.clsMsgFlow.Flow_Status)Convert.ToInt16(sStatus);

            // Position wins over status: the last row of the last group gets Icon2.png, and the
            // last row of any other group gets icon4.png. Traced with 3 groups of 4 rows: row 4 of
            // group 3 is Icon2, row 4 of group 1 is icon4, and row 2 of group 1 follows its
            // status.
            if (iTotalSubCount == iCurSubCount && iTotalMainCount == iCurMainCount)
            {
                return "Icon2.png";
            }
            else if (iTotalMainCount == iCurMainCount)
            {
                return "icon4.png";
            }
            else
            {
                // Only SentBack and Completed map to distinct icons; every other status, including
                // unlisted values, falls to Icon1.png.
                switch (Status)
                {
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.SentBack:
                        return "Icon3.png";
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.Forwarded:
                        return "Icon1.png";
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.Sent:
                        return "Icon1.png";
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.Completed:
                        return "Icon2.png";
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.ReSubmission:
                        return "Icon1.png";
                    case AutoDCR.SWC.EL.clsMsgFlow.Flow_Status.Resent:
                        return "Icon1.png";
                    default:
                        return "Icon1.png";
                }
            }
        }
        /// <summary>
        /// return suffix after digits
        /// </summary>
        public static string Ordinal(int number)
        {
            // Builds the ordinal as HTML. The suffix comes from the last digit unless the tens
            // digit is 1, so 1 gives 1<sup>st</sup>, 22 gives 22<sup>nd</sup>, 11 and 112 take th,
            // and 0 gives 0<sup>th</sup>.
            string suffix = String.Empty;

            int ones = number % 10;
            // Tens digit, traced: 112 / 10 floors to 11 and 11 % 10 = 1, so 112 takes th.
            int tens = (int)Math.Floor((decimal)number / 10) % 10;

            if (tens == 1)
            {
                suffix = "th";
            }
            else
            {
                switch (ones)
                {
                    case 1:
                        suffix = "st";
                        break;

                    case 2:
                        suffix = "nd";
                        break;

                    case 3:
                        suffix = "rd";
                        break;

                    default:
                        suffix = "th";
                        break;
                }
            }
            return String.Format("{0}{1}", number, "<sup>" + suffix + "</sup>");
        }    
    }
}
