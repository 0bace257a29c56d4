/*
 * Builds and handles a page that lists the departmental NOC documents for a proposal, using ids
 * read from the query string. On the first request, Page_Load picks a display mode, sets which
 * buttons show and copies ids into hidden fields. It then calls loadDocumentDetails, which fetches
 * the document checklist, falling back to the general list with proposal -1 when the proposal has
 * none. That method passes each row to buildstr and writes the resulting HTML table into
 * htmlDocLit. buildstr can set hidStatus to "1", and Page_Load reads that value afterwards to
 * decide whether Button2 shows. Ajax requests named "Save", "SendToNOC" or "Resubmit" end by
 * queuing the client script clkClose; "Save" first runs SaveDetails, which re-reads the list and
 * the posted radio values.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Global;
using DocumentMasterEL = AutoDCR.SWC.Setup.EL.NT_DocumentMaster;

    // Namespace
    namespace TELRELOR.Admin.CommonPages
    {
        public partial class ApplyForNOC : Page
        {
            /// <summary>
            /// Display mode read by loadDocumentDetails and buildstr: 0 renders Yes/No radios, 1
            /// renders checkboxes, and 2 renders status, flow and certificate columns. Only
            /// Page_Load sets it, and only on the first request, so on postbacks it keeps its
            /// default of 0.
            /// </summary>
            public int itypeID = 0;
            /// <summary>
            /// Returns 0 when the parameter is absent; a value that is not numeric makes
            /// Convert.ToInt32 throw a FormatException.
            /// </summary>
            public int iProposalId
            {
                get
                {
                    if (Request.QueryString["iProposalID"] == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return Convert.ToInt32(Request.QueryString["iProposalID"]);
                    }
                }
            }
            /// <summary>
            /// Convert.ToInt32 of a null string gives 0, so a missing parameter reads as 0, while
            /// non-numeric text throws.
            /// </summary>
            public int iPersonId
            {
                get
                {
                    return Convert.ToInt32(Request.QueryString["iPersonId"]);
                }
            }
            
            public int iDsgId
            {
                get
                {
                    return Convert.ToInt32(Request.QueryString["iDsgId"]);
                }
            }
            
            public int iMsgId
            {
                get
                {
                    return Convert.ToInt32(Request.QueryString["iMsgID"]);
                }
            }

            /// <summary>
            /// Raw type from the query string, 0 when absent; a nonzero value overrides the mode
            /// Page_Load would otherwise derive from the designation.
            /// </summary>
            public int itypeID1
            {
                get
                {
                    return Convert.ToInt32(Request.QueryString["itypeID"]);
                }
            }

            #region Page Events

            /// <summary>
            /// Sets up the page on the first request only; postbacks skip all of this, including
            /// the table build.
            /// </summary>
            protected void Page_Load(object sender, EventArgs e)
            {
                if (!this.Page.IsPostBack)
                {
                    try
                    {
                        // With no type passed, a designation equal to the configured ArchitectID
                        // gets mode 0, which keeps Save and hides SendToNOC. Any other designation
                        // gets mode 1, which keeps SendToNOC and hides Save. Example: iDsgId 5
                        // with config "5" gives mode 0 and hidiVal "0".
                        if (itypeID1 == 0)
                        {
                            // A configured value that is not numeric throws here; the catch below
                            // shows the message in Label1 and skips the rest of the setup.
                            if (iDsgId == Convert.ToInt32(Config.GetConfigAPPValue("ArchitectID")))
                            {
                                itypeID = 0;
                                imgSendToNOC.Visible = false;
                                hidiVal.Value = "0";
                            }
                            else
                            {
                                itypeID = 1;
                                imgSave.Visible = false;
                                hidiVal.Value = "1";
                            }
                        }
                        else
                        {
                            // An explicit type hides both Save and SendToNOC, and hidiVal is "0"
                            // whatever the type is.
                            itypeID = itypeID1;
                            imgSave.Visible = false;
                            imgSendToNOC.Visible = false;
                            hidiVal.Value = "0";
                        }
                        
                        // Hidden fields carry these values to client script; hidiSubCategory is
                        // always "10" here.
                        hidMsgId.Value = iMsgId.ToString();
                        hidiSubCategory.Value ="10";
                        hidAuthorityId.Value = iPersonId.ToString();
                        HiProposalID.Value = iProposalId.ToString();
                            // Must run before the hidStatus check below, because buildstr sets
                            // hidStatus to "1" while it renders the rows.
                            loadDocumentDetails();

                        // In mode 2, Button2 stays hidden even when a row has set hidStatus.
                        if (itypeID1==2)
                        {
                            Button2.Visible = false;
                        }
                        else
                        {
                            // hidStatus is "1" only when buildstr met a status-2 row: a checked
                            // mode 1 row or any mode 2 row. Button2 then replaces both Save and
                            // SendToNOC.
                            if (hidStatus.Value=="1")
                            {
                                Button2.Visible = true;
                                imgSave.Visible = false;
                                imgSendToNOC.Visible = false;
                            }
                            else
                            {
                                Button2.Visible = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception message is shown in Label1, and every setup step after the
                        // one that failed is skipped.
                        Label1.Text = ex.Message;
                    }
                }
            }
            #endregion
            #region userdefined

            /// <summary>
            /// Renders the header row, fetches the checklist and appends one row per document
            /// through buildstr. The finished table is assigned to htmlDocLit.Text, replacing any
            /// earlier content.
            /// </summary>
            public void loadDocumentDetails()
            {
                String sDocCheck = "";
                String sApplyCheck = "No";

                System.Text.StringBuilder sbDoc = new System.Text.StringBuilder();
                // A type outside 0 to 2, such as a query value of 5, gets no header. Its rows
                // still render, but buildstr emits only the name cell for them.
                if (itypeID==1 || itypeID==0 || itypeID==2)
                {
                    // Mode 2 uses a nine-column layout for its extra Flow and Certificate columns;
                    // the other modes use seven columns.
                    if (itypeID == 2)
                    {
                        sbDoc.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class='table-hover' style='margin: 2px;'> <tbody><tr><td width=\"2%\"></td><td width=\"45%\"></td><td width=\"1%\"></td><td width=\"17%\"></td><td width=\"1%\"></td><td width=\"11%\"></td><td width=\"10%\"></td><td width=\"11%\"></td><td width=\"2%\"></td></tr>");
                    }
                    else
                    {
                        sbDoc.Append("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"table-hover\" style=\"margin: 2px;\"> <tbody><tr><td width=\"3%\"></td><td width=\"45%\"></td><td width=\"2%\"></td><td width=\"25%\"></td><td width=\"2%\"></td><td width=\"20%\"></td><td width=\"3%\"></td></tr>");

                    }
                    sbDoc.Append("<tr><td></td><td><label id=\"LblDocName\" runat=\"server\" class=\"text-bold text-dark\" style=\"text-decoration: underline;\">Departmental NOC</label></td>");
                    sbDoc.Append("<td></td><td align=\"center\"><label id=\"LblCheck\" runat=\"server\" class=\"text-bold text-dark\" style=\"text-decoration: underline;\">");
                    // Each mode sets its own caption for the third column; mode 0 leaves the
                    // fourth header label empty.
                    if (itypeID == 0)
                    {
                        sbDoc.Append("Is this available?");
                    }
                    if (itypeID == 1)
                    {
                        sbDoc.Append("Consultant Initiate");
                    }
                    if (itypeID == 2)
                    {
                        sbDoc.Append("Initiate");
                    }
                    sbDoc.Append("</label></td>");
                    sbDoc.Append("<td></td><td  align=\"center\"><label id=\"lblResult\" runat=\"server\" class=\"text-bold text-dark\" style=\"text-decoration: underline;\">");
                    if (itypeID == 1)
                    {
                        sbDoc.Append("Apply for NOC");
                    }
                    if (itypeID == 2)
                    {
                        sbDoc.Append("Status");
                        // Mode 2 closes the Status label here and opens the Flow and Certificate
                        // labels. The shared closing tag after this block closes whichever label
                        // was opened last.
                        sbDoc.Append("</label></td><td align=\"center\"><label id=\"lblFlow\" runat=\"server\" class=\"text-bold text-dark\" style=\"text-decoration: underline;\">Flow");
                        sbDoc.Append("</label></td><td align=\"center\"><label id=\"lblCertificate\" runat=\"server\" class=\"text-bold text-dark\" style=\"text-decoration: underline;\">Certificate");
                    }
                    

                    sbDoc.Append("</label></td><td></td></tr>");
                    sbDoc.AppendLine("<tr><td height=\"20\"></td></tr>");

                }


                // iStatus stays 0 for rows from the general list, because those rows never read
                // Status.
                int iStatus = 0;
                bool ApplyNocrecordFound = true;
                NT_DocumentMaster objNTDM = new NT_DocumentMaster();
                DataTable dtDoc = new DataTable();
               
                    // The proposal's own list, ordered by DocumentID, DocumentGroupID and SortID.
                    dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, iProposalId, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "  NTDM.DocumentID, DocumentGroupID, SortID ", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false,-1,false);
                    // When the proposal has no rows, the general list is loaded with proposal -1
                    // and the flag is cleared, so per-row Status, isApplied and IsActivated are
                    // not read. hidNOCcaunt is set only on this path.
                    if(dtDoc.Rows.Count==0)
                    {
                        ApplyNocrecordFound = false;
                        dtDoc = new DataTable();
                        dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, -1, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "  NTDM.DocumentID, DocumentGroupID, SortID ", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
                        hidNOCcaunt.Value = dtDoc.Rows.Count.ToString();
                    }
               
                // Both stay 0. buildstr receives them as iNOCmsgID and iSubCategory, so every
                // certificate button calls clkCertificate(0,0).
                int iCheckClick = 0;
                int iSubCategory = 0;
               
                for (int i = 0; i <= dtDoc.Rows.Count - 1; i++)
                {

                    // Fields are compared as the string "1", and both results are reassigned on
                    // every row, so no value carries over between rows. On the general list,
                    // sDocCheck stays "" and sApplyCheck stays "No": mode 0 then checks neither
                    // radio, and mode 1 shows "Applied for NOC".
                    if (ApplyNocrecordFound)
                    {
                        iStatus = Convert.ToInt32(dtDoc.Rows[i]["Status"]);
                        // Mode 0 takes isApplied as its answer. The other modes take IsActivated
                        // as the check and isApplied as the apply flag.
                        if (itypeID == 0)
                        {
                            if (Convert.ToString(dtDoc.Rows[i]["isApplied"]) == "1")
                            {
                                sDocCheck = "Yes";
                            }
                            else
                            {
                                sDocCheck = "No";
                            }
                        }
                        else
                        {
                            if (Convert.ToString(dtDoc.Rows[i]["IsActivated"]) == "1")
                            {
                                sDocCheck = "Yes";
                            }
                            else
                            {
                                sDocCheck = "No";
                            }
                            if (Convert.ToString(dtDoc.Rows[i]["isApplied"]) == "1")
                            {
                                sApplyCheck = "Yes";
                            }
                            else
                            {
                                sApplyCheck = "No";
                            }

                        }
                    }
                    // The documentId, documentName, Type and subType columns must exist. A DBNull
                    // value in an integer column makes Convert.ToInt32 throw an
                    // InvalidCastException, which Page_Load catches.
                    sbDoc.AppendLine(buildstr(Convert.ToInt32(dtDoc.Rows[i]["documentId"]), dtDoc.Rows[i]["documentName"].ToString(), sDocCheck, itypeID, iStatus, Convert.ToInt32(dtDoc.Rows[i]["Type"]), Convert.ToInt32(dtDoc.Rows[i]["subType"]), sApplyCheck, iCheckClick, iSubCategory));

                }
                // The closing table tags are added after the last row.
                htmlDocLit.Text = sbDoc.ToString() + "</tbody></table>";
            }

            /// <summary>
            /// Returns one document row followed by a white spacer row. As a side effect it sets
            /// hidStatus to "1" when it meets a status-2 row in mode 1 or mode 2.
            /// </summary>
            private String buildstr(int iDocId, String sDname, String check, int type, int iStatus, int sType, int sSubType, string sArcCheck, int iNOCmsgID, int iSubCategory)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Element ids end with the document id so that client script can address each row.
                // Example: document 12 yields lblDocument12, radioYes12, radioNo12 and radioID12.
                sb.Append("<tr style=\"background-color: #efeff0; height:34px;\"><td></td><td><label id=\"lblDocument");
                sb.Append(iDocId.ToString());
                sb.Append("\" runat=\"server\" style=\"margin-top: 5px; color: #000000;\"><span class=\"asterisk\">*&nbsp;</span>");
                sb.Append(sDname);
                sb.Append("</label></td><td></td><td align=\"center\">");
                // The two radios share the name radioID{id}, so at most one value is posted per
                // document; SaveDetails and Button1_Click read that name. A check of "" leaves
                // both unchecked.
                if (type == 0)
                {
                    String ysel;
                    String nsel;
                    ysel = "";
                    nsel = "";
                    if (check == "Yes")
                    {
                        ysel = " checked=\"checked\"";
                    }
                    if (check == "No")
                    {
                        nsel = " checked=\"checked\"";
                    }

                    sb.Append("<input type=\"radio\" id=\"radioYes");
                    sb.Append(iDocId.ToString());
                    sb.Append("\" onclick=\"javascript:clkRadValue(this,");
                    sb.Append(iDocId.ToString());
                    sb.Append(")\"; name=\"radioID");
                    sb.Append(iDocId.ToString());
                    sb.Append("\" value=\"Yes\" " + ysel + " />Yes");
                    sb.Append("<input type=\"radio\" id=\"radioNo");
                    sb.Append(iDocId.ToString());
                    sb.Append("\" onclick=\"javascript:clkRadValue(this,");
                    sb.Append(iDocId.ToString());
                    sb.Append(")\" name=\"radioID");
                    sb.Append(iDocId.ToString());

                    sb.Append("\" value=\"No\" " + nsel + " />No");
                }
                // Mode 1 shows a clickable "View NOC" link when the apply flag is "Yes", and
                // otherwise plain "Applied for NOC" text.
                if (type == 1)
                {
                    if (sArcCheck == "Yes") //to check availablity
                    {

                        sb.Append("<a id=\"iAvaiType1" + iDocId + "\"  runat=\"server\" onclick=\"javascript:checkDocuments(" + iDocId + ")\">View NOC</a>");
                    }
                    else
                    {
                        sb.Append("<a id=\"iAvaiApplyNoc" + iDocId + "\"  runat=\"server\" style=\"cursor:default\">Applied for NOC</a>");

                    }
                }
                // In mode 2 a check of "Yes" gives plain "Apply for NOC" text with no handler; any
                // other value gives an "Available" link that calls checkDocuments.
                if (type == 2)
                {
                    if (check == "Yes")
                    {
                        sb.Append("<a id=\"iAvaiApplyNoc" + iDocId + "\"  runat=\"server\" style=\"cursor:default\">Apply for NOC</a>");
                    }
                    else
                    {
                        sb.Append("<a id=\"iAvaiType1" + iDocId + "\"  runat=\"server\" onclick=\"javascript:checkDocuments(" + iDocId + ")\">Available</a>");
                    }
                }

                // Closes the second column and opens the third.
                sb.Append("</td><td></td><td align=\"center\">");



                // NOC
                if (type == 0)
                {
                    // In mode 0 a "Yes" shows the Attach button and hides the note; any other
                    // answer hides the button and shows the note.
                    string sStyle = "";
                    string sStyle1 = "";
                    if (check == "Yes")
                    {
                        sStyle = "";
                        sStyle1 = "display: none";
                    }
                    else
                    {
                        sStyle = " Style =\" display: none\"";
                        sStyle1 = "";
                    }
                    sb.Append("<button type=\"button\" " + sStyle + " runat=\"server\" class=\"btn btn-primary btn-wide btn-md btn-scroll btn-scroll-top ti-upload\" onclick=\"javascript:clkAttach('");
                    sb.Append(iDocId.ToString());
                    sb.Append("');\" id=\"dvAttachbtn");
                    sb.Append(iDocId.ToString());
                    sb.Append("\"><span>Attach</span></button><label id=\"lblNoRemark");
                    sb.Append(iDocId.ToString());
                    sb.Append("\" runat=\"server\" style=\"margin-top: 5px; " + sStyle1 + "\">This will be applied for NOC</label>");
                    
                }

                // Department Apply
                if (type == 1)
                {
                    // The checkbox is checked only when the check is "Yes" and the status is 1, 2
                    // or 3. Statuses 1 and 3 also disable it, while status 2 leaves it editable
                    // and sets hidStatus. Any other case renders it unchecked and enabled.
                    string sChecked = "";

                    if (check == "Yes")
                    {
                        if (iStatus == 1)
                        {
                            sChecked = " checked=\"checked\"disabled=\"disabled\"";

                        }
                        else if (iStatus == 2)
                        {
                            sChecked = " checked=\"checked\"";
                            hidStatus.Value = "1";
                        }
                        else if (iStatus == 3)
                        {
                            sChecked = " checked=\"checked\"disabled=\"disabled\"";
                        }
                    }
                    sb.Append(" <input type=\"checkbox\" " + sChecked + " name=\"checkbox" + iDocId.ToString() + "\"  id=\"checkbox" + iDocId.ToString() + "\" value=\"1\">");
                }
                if (type == 2)
                {
                    // Maps status 1 to INPROCESS/label-info, 2 to REJECTED/label-danger and 3 to
                    // APPROVE/label-success. Any other status leaves the text and colour empty.
                    String sStatus;
                    String sColor;
                    sStatus = "";
                    sColor = "";
                    if (iStatus == 1)
                    {
                        sStatus = "INPROCESS";
                        sColor = "label-info";
                    }
                    else if (iStatus == 2)
                    {
                        sStatus = "REJECTED";
                        sColor = "label-danger";
                        hidStatus.Value = "1";
                    }
                    else if (iStatus == 3)
                    {
                        sStatus = "APPROVE";
                        sColor = "label-success";
                    }
                    // A "Yes" row shows the status label and a VIEW button that passes the id,
                    // type and subtype to checkView. Either branch closes the status cell and
                    // fills the flow cell.
                    if (check == "Yes")
                    {
                        sb.Append("<label id=\"lblInprocess" + iDocId.ToString() + "\" runat=\"server\" class=\"label " + sColor + "\"><span>" + sStatus + "</span></label>");
                        sb.Append("</td><td align=\"center\"><button type=\"button\" onclick=\"javascript:checkView(" + iDocId.ToString() + "," + sType + "," + sSubType + ")\"; id=\"btnView" + iDocId.ToString() + "\" class=\"btn btn-primary btn-xs \"><span>VIEW</span></button>");
                    }
                    else
                    {
                        sb.Append("&nbsp;");
                        sb.Append("</td><td>&nbsp;");

                    }
                    // Only status 3 gets a Download button, calling clkCertificate(iSubCategory,
                    // iNOCmsgID); other statuses get an empty certificate cell.
                    if (iStatus == 3)
                    {
                        sb.Append("</td><td align=\"center\"><button type='button' onclick='clkCertificate(" + iSubCategory + "," + iNOCmsgID + ")' id='btnView" + iDocId + "' class='btn btn-primary btn-xs '><span>Download</span></button>");
                    }
                    else
                    {
                        sb.Append("</td><td align=\"center\">");
                    }
                }



                // Closes the data row and adds a thin white spacer row.
                sb.Append("</td><td></td></tr><tr><td colspan=\"7\" height=\"5\" style=\"background-color: White;\"></td></tr>");
                return sb.ToString();
            }

            /// <summary>
            /// Re-reads the checklist ordered by DeptID, with the same fallback as
            /// loadDocumentDetails. For each document it reads the posted radio value and the row's
            /// DEPTID, resetting every value at the start of each row.
            /// </summary>
            protected void Button1_Click(object sender, EventArgs e)
            {
                try
                {
                    NT_DocumentMaster objNTDM = new NT_DocumentMaster();
                    DataTable dtDoc = new DataTable();

                    // Same query as in loadDocumentDetails except that it is ordered by DeptID.
                    dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, iProposalId, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "DeptID", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
                    if (dtDoc.Rows.Count == 0)
                    {
                        dtDoc = new DataTable();
                        dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, -1, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "DeptID", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
                        hidNOCcaunt.Value = dtDoc.Rows.Count.ToString();
                    }


                    int ChkYes = 0;
                    int ChkNo = 0;
                    int iType = 0;

                    int myCheckedRadioID = 0;
                    for (int i = 0; i <= dtDoc.Rows.Count - 1; i++)
                    {
                        ChkYes = 0;
                        ChkNo = 0;
                        iType = 0;
                        myCheckedRadioID = 0;
                        //Checking Radio Buttons based on Input Name
                        if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] != null)
                        {
                            // Only the exact values "Yes" and "No" set a flag; a missing or
                            // different value leaves both flags 0.
                            if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] == "Yes")
                            {
                                ChkYes = 1;
                                ChkNo = 0;
                            }

                            if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] == "No")
                            {
                                ChkYes = 0;
                                ChkNo = 1;
                            }
                        }

                        // A DBNull DEPTID throws here, and the catch shows the message in Label1.
                        myCheckedRadioID = Convert.ToInt32(dtDoc.Rows[i]["DEPTID"]);
                        iType = 0;
                    }
                }
                catch (Exception ex)
                {
                    Label1.Text = ex.Message;
                }
            }

            /// <summary>
            /// Dispatches on the Ajax argument, and an unknown argument does nothing. When
            /// SaveDetails throws, clkClose is never queued and the empty catch ends the request
            /// quietly.
            /// </summary>
            protected void RadAjaxManager2_AjaxRequest(object sender, Telerik.WebControls.AjaxRequestEventArgs e)
            {
                try
                {

                    switch (e.Argument)
                    {
                        case "Save":
                            SaveDetails();
                            // clkClose is queued only after SaveDetails returns normally.
                            RadAjaxManager2.ResponseScripts.Add("clkClose();");
                            break;
                        case "SendToNOC":
                            RadAjaxManager2.ResponseScripts.Add("clkClose();");
                            break;
                        case "Resubmit":
                            RadAjaxManager2.ResponseScripts.Add("clkClose();");
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }


            /// <summary>
            /// Same per-document pass as Button1_Click, reading each posted radio value and DEPTID.
            /// Unlike Button1_Click, it rethrows after showing the error.
            /// </summary>
            public void SaveDetails()
            {
                try
                {
                    NT_DocumentMaster objNTDM = new NT_DocumentMaster();
                    DataTable dtDoc = new DataTable();
                    
                                // A proposal with no rows falls back to the general list with
                                // proposal -1, exactly as the page did when it rendered.
                                dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, iProposalId, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "DeptID", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
                    if (dtDoc.Rows.Count==0)
                    {
                        dtDoc = new DataTable();
                        dtDoc = objNTDM.GetDocumentCheckList(DocumentMasterEL.CaseType.ApplyNOC, DocumentMasterEL.enDocumentType.DeptNOCDoc, -1, DocumentMasterEL.enIssueDept.ALL, false, 0, DocumentMasterEL.DocumentGroup.AppyNoc, -1, "DeptID", SortDirection.Ascending, false, true, -1, false, true, false, true, 0, "", false, false, false, -1, false);
                        hidNOCcaunt.Value = dtDoc.Rows.Count.ToString();
                    }
                                

                    int ChkYes = 0;
                    int ChkNo = 0;
                    int iType = 0;

                    int myCheckedRadioID = 0;
                    for (int i = 0; i <= dtDoc.Rows.Count - 1; i++)
                    {
                        ChkYes = 0;
                        ChkNo = 0;
                        iType = 0;
                        myCheckedRadioID = 0;
                        //Checking Radio Buttons based on Input Name
                        if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] != null)
                        {
                            // Reads the radio pair that buildstr named radioID{id}; only exact
                            // "Yes" or "No" values set a flag.
                            if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] == "Yes")
                            {
                                ChkYes = 1;
                                ChkNo = 0;
                            }

                            if (Request.Form["radioID" + dtDoc.Rows[i]["documentId"]] == "No")
                            {
                                ChkYes = 0;
                                ChkNo = 1;
                            }
                        }

                        myCheckedRadioID = Convert.ToInt32(dtDoc.Rows[i]["DEPTID"]);
                    }
                }
                catch (Exception ex)
                {
                    Label1.Text = ex.Message;
                    // Rethrowing lets RadAjaxManager2_AjaxRequest skip clkClose, so the page stays
                    // open with Label1 set.
                    throw;
                }
            }
            #endregion
            
        }
    }
