/*
 * Code-behind for a page that configures a process-based workflow. The user picks a module and one
 * of its processes and saves a flow definition. They then add condition rows, each a rule with a
 * step count, and for each condition the ordered steps, each held by a designation. Nearly all
 * work runs through RadAjaxManager1_AjaxRequest, which dispatches on a string argument sent by
 * client script to the fill, save and delete helpers. State between requests travels in hidden
 * fields: hidDefinationId holds the saved definition id (0 until saved), hdnGridXML and
 * hdnProcessGridXML carry the condition and step grids as HTML-encoded XML, and hidCondition names
 * the condition whose steps are being edited. Results reach the browser only as scripts queued on
 * RadAjaxManager1, such as alerts and grid reload calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.XPath;
using Telerik.WebControls;

using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.Xsl;
using System.Data.Sql;


using AutoDCR.SWC.BLL;
using AutoDCR.SWC.EL;
using AutoDCR.SWC.Global;
using AutoDCR.SWC.Setup.BLL;
using AutoDCR.SWC.Setup.EL;

namespace TELRELOR.Admin.WFTemplate
{
    public class WFConditions : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlButton btnAdd;
        protected HtmlButton btnSave;
        protected HtmlButton btnBack;
        protected HtmlSelect cboModule;
        protected HtmlSelect cboProcess;
        protected System.Web.UI.WebControls.Label Label2;
        protected HtmlButton btnAddRules;
        protected HtmlButton btnDeleteRules;
        protected HtmlButton btnProcessAdds;
        protected HtmlButton btnProcessDeletes;
        protected RadAjaxManager RadAjaxManager1;
        protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
        /// <summary>
        /// Pipe-delimited list of designation names built by FillDesignation; entry n lines up with
        /// entry n of hdnDESIGKeys.
        /// </summary>
        protected HiddenField hdnDESIG;
        /// <summary>
        /// Pipe-delimited designation ids matching hdnDESIG entry for entry, starting with -1 for
        /// the "Select" entry.
        /// </summary>
        protected HiddenField hdnDESIGKeys;
        /// <summary>
        /// HTML-encoded XML of the condition grid, whose rows are the child elements of the first B
        /// element, with attributes ID, STP, HSTS, RULE, DEF and ISActive.
        /// </summary>
        protected HiddenField hdnGridXML;
        /// <summary>
        /// Id of the saved flow definition as text; "0" means nothing has been saved yet, and
        /// condition saves are refused until it is positive.
        /// </summary>
        protected HiddenField hidDefinationId;
        protected HiddenField hidRuleId;
        protected HiddenField hidShowSubmit;
        protected HiddenField hidRules;
        protected HiddenField hidRowSTP;
        protected HiddenField hidRowId;
        protected HiddenField hidTGRowId;
        protected HiddenField hidTotalSteps;
        protected HiddenField hidProcessId;
        protected HiddenField hidModuleId;
        /// <summary>
        /// Comma-separated condition ids to delete, read by DeleteProcessCondition.
        /// </summary>
        protected HiddenField hdnConditionIds;
        /// <summary>
        /// HTML-encoded XML of the step grid for one condition, with rows under the first B element
        /// carrying DESIG, ID, STPNO and the permission flags.
        /// </summary>
        protected HiddenField hdnProcessGridXML;
        /// <summary>
        /// Id of the condition whose steps are being saved, deleted or enabled; it is also the
        /// fallback rule id for step rows without RULID.
        /// </summary>
        protected HiddenField hidCondition;
        /// <summary>
        /// Comma-separated step ids to delete, read by DeleteProcessFlow.
        /// </summary>
        protected HiddenField hdnProcessIds;

        /// <summary>
        /// Query-string workflow id, 0 when absent or empty; a non-numeric value makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public int iWorkFlowId
        {
            get
            {
                if ((Request.QueryString["iWorkFlowId"] == null) || (String.IsNullOrEmpty(Request.QueryString["iWorkFlowId"])))
                    return 0;
                else
                    return Convert.ToInt32(Request.QueryString["iWorkFlowId"]);
            }
        }

        /// <summary>
        /// Query-string rule id, 0 when absent or empty, with the same FormatException on
        /// non-numeric text.
        /// </summary>
        public int iRuleId
        {
            get
            {
                if ((Request.QueryString["iRuleId"] == null) | (String.IsNullOrEmpty(Request.QueryString["iRuleId"])))
                    return 0;
                else
                    return Convert.ToInt32(Request.QueryString["iRuleId"]);
            }
        }

        /// <summary>
        /// Builds the combos and designation lists only on the first request, so AJAX postbacks
        /// keep the control state the user has set.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
                
            if (!IsPostBack)
            {
                FillModule();
                FillDesignation();
           
                // The placeholder carries the value -1, which FillProcess, SaveDefinationData and
                // the combo checks all treat as "no selection".
                cboProcess.Items.Insert(0, "-- Select Process --");
                cboProcess.Items[0].Value = "-1";
                cboProcess.SelectedIndex = 0;
               
                // Given a workflow id, the page loads that definition and locks both combos;
                // otherwise hidDefinationId becomes "0", which the dispatcher reads as a new,
                // unsaved definition.
                if (iWorkFlowId > 0)
                {
                    hidDefinationId.Value = iWorkFlowId.ToString();
                    LoadWorkFlowDetails();
                }
                else
                {
                    hidDefinationId.Value = "0";
                }

                hidRuleId.Value = iRuleId.ToString();
            }
        }

        /// <summary>
        /// Fills the combos from the stored definition. The module value must be set before
        /// FillProcess, because FillProcess loads processes for whatever cboModule holds. The
        /// process value must be set after it, because FillProcess clears the list. A null result
        /// leaves both combos unset and enabled.
        /// </summary>
        private void LoadWorkFlowDetails()
        {
            AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition oBPM_FlowDefinition = new AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition();
            AutoDCR.SWC.Setup.EL.BPM_FlowDefinition oBPM_FlowDefinitionEL = new AutoDCR.SWC.Setup.EL.BPM_FlowDefinition();
            try
            {
                oBPM_FlowDefinitionEL = oBPM_FlowDefinition.GetDetailById(Convert.ToInt32(hidDefinationId.Value));
                if (oBPM_FlowDefinitionEL != null)
                {
                    cboModule.Value = Convert.ToString(oBPM_FlowDefinitionEL.ModuleId);
                    hidProcessId.Value = oBPM_FlowDefinitionEL.ProcessId.ToString();
                    hidModuleId.Value = oBPM_FlowDefinitionEL.ModuleId.ToString();
                    FillProcess();
                    cboProcess.Value = Convert.ToString(oBPM_FlowDefinitionEL.ProcessId);
                    cboModule.Disabled = true;
                    cboProcess.Disabled = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }                

        /// <summary>
        /// Binds the classification nodes found one level under parent id 8 as modules. The
        /// placeholder is inserted after binding, so it ends at index 0 whether or not any rows
        /// came back.
        /// </summary>
        private void FillModule()
        {
            AutoDCR.SWC.Setup.BLL.ProductClassification oBPM_ModuleMaster = new AutoDCR.SWC.Setup.BLL.ProductClassification();
            int iUnitOfWorkId = 0;
            iUnitOfWorkId = Convert.ToInt32("8");
            List<AutoDCR.SWC.Setup.EL.ProductClassification> MasterTemplates = new List<AutoDCR.SWC.Setup.EL.ProductClassification>();
            MasterTemplates = oBPM_ModuleMaster.GetNodesByParentId(iUnitOfWorkId, false, true, false, (int)Enums.SearchRange.OneLevelTo);

            try
            {
                if (MasterTemplates.Count > 0)
                {
                    cboModule.DataSource = MasterTemplates;
                    cboModule.DataTextField = "Name";
                    cboModule.DataValueField = "ID";
                    cboModule.DataBind();
                }
                cboModule.Items.Insert(0, "-- Select Module --");
                cboModule.Items[0].Value = "-1";
                cboModule.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                MasterTemplates = null;
                oBPM_ModuleMaster = null;
            }           
        }

        /// <summary>
        /// Reloads the process combo for the current module. Clearing first keeps repeated calls
        /// from piling up items. With the -1 placeholder selected no query runs and only the
        /// placeholder remains. Otherwise nodes from all levels under the module are bound.
        /// </summary>
        private void FillProcess()
        {   
              try
              {
                  cboProcess.Items.Clear();
                  if (Convert.ToInt32(cboModule.Value) > -1)
                  {
                      AutoDCR.SWC.Setup.BLL.ProductClassification oBPM_ModuleMaster = new AutoDCR.SWC.Setup.BLL.ProductClassification();
                      List<AutoDCR.SWC.Setup.EL.ProductClassification> MasterTemplates = new List<AutoDCR.SWC.Setup.EL.ProductClassification>();
                      MasterTemplates = oBPM_ModuleMaster.GetNodesByParentId(Convert.ToInt32(cboModule.Value), false, true, false, (int)Enums.SearchRange.AllLevelsTo);
                      if (MasterTemplates.Count > 0)
                      {
                          cboProcess.DataSource = MasterTemplates;
                          cboProcess.DataTextField = "Name";
                          cboProcess.DataValueField = "Id";
                          cboProcess.DataBind();
                      }
                  }
                  cboProcess.Items.Insert(0, "-- Select Process --");
                  cboProcess.Items[0].Value = "-1";
                  cboProcess.SelectedIndex = 0;
              }
              catch (Exception ex)
              {
                  throw ex;
              }
        }

        /// <summary>
        /// Builds two parallel pipe-delimited strings for client script. For example, designations
        /// (10, Manager) and (12, Head) give "|Select|Manager|Head" and "|-1|10|12". The leading
        /// pipe means splitting on '|' yields an empty first element. A null result leaves just the
        /// Select entries.
        /// </summary>
        private void FillDesignation()
        {
            AutoDCR.SWC.Setup.BLL.Designation oDesignation = new AutoDCR.SWC.Setup.BLL.Designation();
            List<AutoDCR.SWC.Setup.EL.Designation> oDesignations = new List<AutoDCR.SWC.Setup.EL.Designation>();

            hdnDESIG.Value = "|Select";
            hdnDESIGKeys.Value = "|-1";

            oDesignations = oDesignation.GetDesignations(1, "", "", "", "", "", "", "", "", "", "DesOPT.OptLevel", true, 0, -1);
            if (oDesignations != null)
            {
                foreach (AutoDCR.SWC.Setup.EL.Designation oDesg in oDesignations)
                {
                    hdnDESIG.Value = hdnDESIG.Value + "|" + oDesg.DesignationName;
                    hdnDESIGKeys.Value = hdnDESIGKeys.Value + "|" + Convert.ToString(oDesg.DesignationID);
                }
            }
        }

        /// <summary>
        /// Redirects without a query string, so iWorkFlowId is 0 and the page starts over with an
        /// unsaved definition.
        /// </summary>
        private void AddNewWorkFlow()
        {
            Response.Redirect("WFConditions.aspx");
        }             

        /// <summary>
        /// Creates or updates the flow definition from the combos and returns true once it has a
        /// positive id. A new definition takes OrgId from the session, and Session["OrgID"] must be
        /// present or ToString throws. Module and process are copied only when not the -1
        /// placeholder.
        /// </summary>
        private bool SaveDefinationData()
        {
            bool isSuccess = false;
            AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition oBPM_FlowDefinition = new AutoDCR.SWC.Setup.BLL.BPM_FlowDefinition();
            AutoDCR.SWC.Setup.EL.BPM_FlowDefinition oBPM_FlowDefinitionEL = new AutoDCR.SWC.Setup.EL.BPM_FlowDefinition();

            try 
            {
                if (Convert.ToInt32(hidDefinationId.Value) > 0)
                {
                    oBPM_FlowDefinitionEL = oBPM_FlowDefinition.GetDetailById(Convert.ToInt32(hidDefinationId.Value));
                }
                else
                {
                    oBPM_FlowDefinitionEL.OrgId = Convert.ToInt32(Session["OrgID"].ToString());
                    oBPM_FlowDefinitionEL.CreatedOn = System.DateTime.Now;
                }

                if (cboModule.Value != "-1")
                {
                    oBPM_FlowDefinitionEL.ModuleId = Convert.ToInt32(cboModule.Value);
                }

                if (cboProcess.Value != "-1")
                {
                    oBPM_FlowDefinitionEL.ProcessId = Convert.ToInt32(cboProcess.Value);
                }
                oBPM_FlowDefinitionEL.CriteriaId = (int)Enums.WorkFlowCritirea.ProcessBased;
                oBPM_FlowDefinitionEL.ModifiedOn = System.DateTime.Now;

                // The selected process text is read up front so the duplicate alert can name the
                // process.
                string sProcessName = cboProcess.Items[cboProcess.SelectedIndex].Text;

                bool IsFlowExist = false;
                // Only a new definition is checked for an existing template with the same module
                // and process; an existing one goes straight to Save.
                if (Convert.ToInt32(hidDefinationId.Value) == 0)
                {
                    IsFlowExist = oBPM_FlowDefinition.CheckExistingTemplate(Convert.ToInt32(cboModule.Value), Convert.ToInt32(cboProcess.Value));
                }

                if(!IsFlowExist)
                {
                    oBPM_FlowDefinitionEL.Id = oBPM_FlowDefinition.Save(oBPM_FlowDefinitionEL);
                }
                else
                {
                    // On a duplicate Save is skipped, so the new entity's Id stays at its default
                    // and the success branch below is not entered.
                    RadAjaxManager1.ResponseScripts.Add("radalert('Work flow for selected process (" + sProcessName + ") is already defined, you can not create duplicate work flow.', 330, 100, 'Alert', null,null);");                    
                }

                // An existing definition already had a positive Id from GetDetailById, so this
                // branch also runs after an update, re-locking the combos and showing the saved
                // alert.
                if (oBPM_FlowDefinitionEL.Id > 0)
                {
                    hidProcessId.Value = cboProcess.Value;
                    hidModuleId.Value = cboModule.Value;
                    hidDefinationId.Value = oBPM_FlowDefinitionEL.Id.ToString();
                    cboModule.Disabled = true;
                    cboProcess.Disabled = true;
                    isSuccess = true;
                    RadAjaxManager1.ResponseScripts.Add("radalert('Work Flow saved successfully.', 330, 100, 'Save', null,null);");                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return isSuccess;
        }

        /// <summary>
        /// Saves each condition row from hdnGridXML under the current definition. It returns false
        /// with an alert when no definition is saved yet, and returns false silently when the grid
        /// is empty or "0". The result reflects the last row handled, and rows saved before a break
        /// stay saved. For example, rows with STP 2, empty and 3 save the first, stop at the second
        /// with an alert, never read the third, and return false.
        /// </summary>
        private bool SaveConditonSteps()            
        {
            bool isSuccess = false;
            
            if (Convert.ToInt32(hidDefinationId.Value) > 0)
            {
                AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                AutoDCR.SWC.Setup.EL.BPM_FlowConditions oBPM_FlowConditionsEL = new AutoDCR.SWC.Setup.EL.BPM_FlowConditions();

                XmlDocument oXMLDoc = new XmlDocument();
                // With no resolver, loading does not fetch external resources named in the XML.
                oXMLDoc.XmlResolver = null;
                string strGridXML = string.Empty;
                strGridXML = hdnGridXML.Value;


                if (!String.IsNullOrEmpty(strGridXML) && strGridXML != null && strGridXML != "0")
                {
                    // The hidden field holds HTML-encoded text, so it is decoded before parsing.
                    oXMLDoc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
                    XmlNodeList dataFlows = oXMLDoc.GetElementsByTagName("B");

                    if (dataFlows.Count > 0)
                    {
                        // Each child element of the first B element is one condition row; only
                        // that first B element is read.
                        foreach (XmlElement cond_upd in dataFlows[0])
                        {
                            if (String.IsNullOrEmpty(cond_upd.GetAttribute("STP")))
                            {
                                isSuccess = false;
                                RadAjaxManager1.ResponseScripts.Add("radalert('Please provide the No. of steps.', 330, 100, 'Alert', null,null);");
                                break;
                            }
                            else if (Convert.ToInt32(cond_upd.GetAttribute("STP")) <= 0)
                            {
                                // A zero or negative step count stops the loop with an alert only
                                // when hidShowSubmit is "1". Otherwise the row is skipped without
                                // saving.
                                if (hidShowSubmit.Value == "1")
                                {
                                    isSuccess = false;
                                    RadAjaxManager1.ResponseScripts.Add("radalert('No. of steps should be greater that 0.', 330, 100, 'Alert', null,null);");
                                    break;
                                }
                            }
                            else
                            {
                                // A row without an ID is new and is saved with Id 0.
                                if (!string.IsNullOrEmpty(cond_upd.GetAttribute("ID")))
                                {
                                    oBPM_FlowConditionsEL.Id = Convert.ToInt32(cond_upd.GetAttribute("ID"));
                                }
                                else
                                {
                                    oBPM_FlowConditionsEL.Id = 0;
                                }
                                oBPM_FlowConditionsEL.TemplateId = Convert.ToInt32(hidDefinationId.Value);
                                oBPM_FlowConditionsEL.Status = Convert.ToInt32(cond_upd.GetAttribute("HSTS"));
                                oBPM_FlowConditionsEL.Rules = cond_upd.GetAttribute("RULE");
                                oBPM_FlowConditionsEL.NoOfSteps = Convert.ToInt32(cond_upd.GetAttribute("STP"));
                                oBPM_FlowConditionsEL.RuleText = cond_upd.GetAttribute("DEF");
                                oBPM_FlowConditionsEL.IsActive = Convert.ToByte(cond_upd.GetAttribute("ISActive"));
                                // The same entity object is reused for every row. Each field is
                                // reassigned before Save, so no value carries over from the
                                // previous row.
                                oBPM_FlowConditionsEL.Id = oBPM_FlowConditions.Save(oBPM_FlowConditionsEL);
                                isSuccess = true;                                
                            }
                        }
                    }
                }
            }
            else
            {
                isSuccess = false;
                RadAjaxManager1.ResponseScripts.Add("radalert('Please save Work Flow Definition first.', 330, 100, 'Alert', null,null);");
            }

            if (isSuccess)
            {
                // The condition list on the client is reloaded only after at least the last
                // handled row saved.
                RadAjaxManager1.ResponseScripts.Add("ReloadWorkFlowList();");                
            }
            return isSuccess;
        }

        /// <summary>
        /// Deletes each condition listed in hdnConditionIds unless it is mapped in a transaction.
        /// Each id gets its own alert. Outer commas are trimmed first, so ",5,9," gives 5 and 9. An
        /// empty value splits into one empty entry, which Convert.ToInt32 rejects with
        /// FormatException.
        /// </summary>
        private void DeleteProcessCondition()
        {
            AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
            string[] IDs;
            string sToBeDelete = hdnConditionIds.Value;
            IDs = sToBeDelete.Trim(',').Split(',');

            for (int j = 0; j <= IDs.Length - 1; j++)
            {
                if(!this.CheckFlowInUse(Convert.ToInt32(IDs[j])))
                {
                    bool IsSuceess = oBPM_FlowConditions.Delete(Convert.ToInt32(IDs[j]));
                    if (IsSuceess)
                    {
                        RadAjaxManager1.ResponseScripts.Add("radalert('Flow deleted successfully.', 330, 100, 'Delete', ReloadWorkFlowList,null);");                    
                    }
                }
                else
                {
                    RadAjaxManager1.ResponseScripts.Add("radalert('Selected work flow is used in the transaction, it can not be deleted.', 330, 100, 'Alert', null,null);");
                }
            }
        }

        /// <summary>
        /// Asks the mapping layer whether the condition is in use for parent id 8 and the currently
        /// selected module and process. The combo values must be numeric.
        /// </summary>
        private bool CheckFlowInUse(int liRuleId)
        {
            int iUnitOfWorkId = 0;
            iUnitOfWorkId = Convert.ToInt32("8");
            AutoDCR.SWC.Setup.BLL.BPM_FlowMapping oBPM_FlowMapping = new AutoDCR.SWC.Setup.BLL.BPM_FlowMapping();
            if (oBPM_FlowMapping.CheckTemplateInUse(liRuleId, iUnitOfWorkId, Convert.ToInt32(cboModule.Value), Convert.ToInt32(cboProcess.Value)))
                return true;
            else
                return false;
            
        }
    
        /// <summary>
        /// Collects every step row from hdnProcessGridXML and saves them in one call, but only when
        /// all rows name a designation. A row whose DESIG is blank or "0" adds an alert and marks
        /// the batch invalid. The loop continues, so several bad rows give several alerts and
        /// nothing is saved. Once saved, the condition's step count is set to the number of rows.
        /// </summary>
        private bool SaveProcessData()
        {
            AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps oBPM_TemplateFlowSteps = new AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps();
            AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps oBPM_TemplateFlowStepsEL = null;
            List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps> Lst_BPM_TemplateFlowSteps = new List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps>();

            int iTotalSteps = 0;
            bool isValid = true;

            
            XmlDocument oXMLDoc = new XmlDocument();
            oXMLDoc.XmlResolver = null;
            string strGridXML = string.Empty;
            strGridXML = hdnProcessGridXML.Value;


            if (!String.IsNullOrEmpty(strGridXML) && strGridXML != null && strGridXML != "0")
            {
                oXMLDoc.LoadXml(HttpUtility.HtmlDecode(hdnProcessGridXML.Value));
                XmlNodeList dataFlows = oXMLDoc.GetElementsByTagName("B");

                if (dataFlows.Count > 0)
                {
                    foreach (XmlElement cond_upd in dataFlows[0])
                    {

                        // A fresh entity per row lets attributes that are absent or blank keep the
                        // entity's defaults, since the optional fields below are assigned only
                        // when present.
                        oBPM_TemplateFlowStepsEL = new AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps();
                        if ((cond_upd.GetAttribute("DESIG") != null) && (cond_upd.GetAttribute("DESIG").Trim() != String.Empty) && (cond_upd.GetAttribute("DESIG").Trim() != "0"))
                        {      
                            if ((cond_upd.GetAttribute("ID") != null) && (cond_upd.GetAttribute("ID").Trim() != String.Empty))
                            {
                                // A zero or negative ID is stored as 0; a missing ID leaves the
                                // entity default.
                                if (Convert.ToInt32(cond_upd.GetAttribute("ID")) > 0)
                                {
                                    oBPM_TemplateFlowStepsEL.Id = Convert.ToInt32(cond_upd.GetAttribute("ID"));
                                }
                                else
                                {
                                    oBPM_TemplateFlowStepsEL.Id = 0;
                                }
                            }

                            if ((cond_upd.GetAttribute("CREAT") != null) && (cond_upd.GetAttribute("CREAT").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanCreate = Convert.ToByte(cond_upd.GetAttribute("CREAT"));
                            }

                            if ((cond_upd.GetAttribute("REVW") != null) && (cond_upd.GetAttribute("REVW").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanSendReview = Convert.ToByte(cond_upd.GetAttribute("REVW"));
                            }

                            if ((cond_upd.GetAttribute("APRV") != null) && (cond_upd.GetAttribute("APRV").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanApprove = Convert.ToByte(cond_upd.GetAttribute("APRV"));
                            }

                            if ((cond_upd.GetAttribute("DESIG") != null) && (cond_upd.GetAttribute("DESIG").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.DesignationId = Convert.ToInt32(cond_upd.GetAttribute("DESIG"));
                            }

                            if ((cond_upd.GetAttribute("RULID") != null) && (cond_upd.GetAttribute("RULID").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.RuleId = Convert.ToInt32(cond_upd.GetAttribute("RULID"));
                            }
                            else
                            {
                                // Rows without RULID fall back to the condition being edited, so
                                // hidCondition must hold a number here.
                                oBPM_TemplateFlowStepsEL.RuleId = Convert.ToInt32(hidCondition.Value);
                            }

                            if ((cond_upd.GetAttribute("RTRN") != null) && (cond_upd.GetAttribute("RTRN").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanReturn = Convert.ToByte(cond_upd.GetAttribute("RTRN"));
                            }

                            if ((cond_upd.GetAttribute("RJCT") != null) && (cond_upd.GetAttribute("RJCT").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanReject = Convert.ToByte(cond_upd.GetAttribute("RJCT"));
                            }

                            if ((cond_upd.GetAttribute("ONHLD") != null) && (cond_upd.GetAttribute("ONHLD").Trim() != String.Empty))
                            {
                                oBPM_TemplateFlowStepsEL.CanKeepOnHold = Convert.ToByte(cond_upd.GetAttribute("ONHLD"));
                            }

                            // STPNO has no blank check. GetAttribute returns an empty string for a
                            // missing attribute, and Convert.ToInt32 throws on that, so every
                            // valid row needs STPNO.
                            oBPM_TemplateFlowStepsEL.StepNo = Convert.ToInt32(cond_upd.GetAttribute("STPNO"));

                            Lst_BPM_TemplateFlowSteps.Add(oBPM_TemplateFlowStepsEL);
                            // Counts only accepted rows, so it equals the list size and becomes
                            // the condition's new step count; three valid rows give 3.
                            iTotalSteps = iTotalSteps + 1;
                        }
                        else
                        {
                            RadAjaxManager1.ResponseScripts.Add("radalert('Please select Designation.', 330, 100, 'Alert', null,null);");
                            isValid = false;
                        }

                    }

                    if (isValid)
                    {
                        if (Lst_BPM_TemplateFlowSteps.Count > 0)
                        {
                            bool Issuccess = oBPM_TemplateFlowSteps.Save(Lst_BPM_TemplateFlowSteps);

                            if(Issuccess)
                            {
                                // The step count on the condition is rewritten only when the batch
                                // Save reports success.
                                this.updateNoofSteps(Convert.ToInt32(hidCondition.Value), iTotalSteps);
                            }
                            RadAjaxManager1.ResponseScripts.Add("radalert('Process Flow saved successfully.', 330, 100, 'Saved', null,null);");
                            // The client reloads the step grid for this condition with the new
                            // count.
                            RadAjaxManager1.ResponseScripts.Add("ReloadProcessFlow(" + Convert.ToInt32(hidCondition.Value) + "," + iTotalSteps + ");");
                        }
                    }
                }
            }
            else
            {
                isValid = false;
                RadAjaxManager1.ResponseScripts.Add("radalert('Please add Process Flow then save.', 330, 100, 'Alert', null,null);");
            }

            return isValid;
        }

        /// <summary>
        /// Re-saves the condition row in hdnGridXML whose ID equals iRuleId, with the given step
        /// count. Rule text, status and active flag are taken from that grid row. If no row
        /// matches, nothing is saved, so the condition must still be in the grid.
        /// </summary>
        private void updateNoofSteps(int iRuleId, int iNewNoofSteps)
        {
            AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
            AutoDCR.SWC.Setup.EL.BPM_FlowConditions oBPM_FlowConditionsEL = new AutoDCR.SWC.Setup.EL.BPM_FlowConditions();

            XmlDocument oXMLDoc = new XmlDocument();
            oXMLDoc.XmlResolver = null;
            string strGridXML = string.Empty;
            strGridXML = hdnGridXML.Value;

            if (!String.IsNullOrEmpty(strGridXML) && strGridXML != null && strGridXML != "0")
            {
                oXMLDoc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
                XmlNodeList dataFlows = oXMLDoc.GetElementsByTagName("B");

                if (dataFlows.Count > 0)
                {
                    foreach (XmlElement cond_upd in dataFlows[0])
                    {
                        if (!string.IsNullOrEmpty(cond_upd.GetAttribute("ID")))
                        {
                            if (Convert.ToInt32(cond_upd.GetAttribute("ID")) == iRuleId)
                            {
                                oBPM_FlowConditionsEL.Rules = cond_upd.GetAttribute("RULE");
                                oBPM_FlowConditionsEL.RuleText = cond_upd.GetAttribute("DEF");
                                oBPM_FlowConditionsEL.NoOfSteps = iNewNoofSteps;
                                oBPM_FlowConditionsEL.Id = iRuleId;
                                oBPM_FlowConditionsEL.TemplateId = Convert.ToInt32(hidDefinationId.Value);
                                oBPM_FlowConditionsEL.IsActive = Convert.ToByte(cond_upd.GetAttribute("ISActive"));
                                oBPM_FlowConditionsEL.Status = Convert.ToInt32(cond_upd.GetAttribute("HSTS"));
                                oBPM_FlowConditionsEL.Id = oBPM_FlowConditions.Save(oBPM_FlowConditionsEL);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each step listed in hdnProcessIds and writes the shrinking step count to the
        /// condition after every successful delete. For example, hidTotalSteps 4 with ids "7,8"
        /// both deleted stores 3, then 2, and reloads with 2. Both hidTotalSteps and hidCondition
        /// must be numeric.
        /// </summary>
        private void DeleteProcessFlow()
        {
            AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps oBPM_TemplateFlowSteps = new AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps();
            AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
            
            string[] IDs;
            string sToBeDelete = hdnProcessIds.Value;
            IDs = sToBeDelete.Trim(',').Split(',');

            int iTotalSteps = Convert.ToInt32(hidTotalSteps.Value);

            bool IsSuceess = false;

            for (int j = 0; j <= IDs.Length - 1; j++)
            {
                IsSuceess = oBPM_TemplateFlowSteps.Delete(Convert.ToInt32(IDs[j]));

                if (IsSuceess)
                {
                    iTotalSteps = iTotalSteps - 1;
                    IsSuceess = oBPM_FlowConditions.UpdateFlowStep(Convert.ToInt32(hidCondition.Value), iTotalSteps);
                }
                
            }

            // The count only drops when a delete succeeded, so this detects at least one deletion.
            // When nothing was deleted, no script is queued.
            if (iTotalSteps < Convert.ToInt32(hidTotalSteps.Value))
            {
                RadAjaxManager1.ResponseScripts.Add("ReloadProcessFlow(" + Convert.ToInt32(hidCondition.Value) + "," + iTotalSteps + ");");
                RadAjaxManager1.ResponseScripts.Add("radalert('Flow deleted successfully.', 330, 100, 'Delete', null, null);");
            }
        }
        
        /// <summary>
        /// Marks conditions enabled, but only when the current condition already has saved steps.
        /// It needs a non-empty hidCondition; an empty one brings the "save Process Flow first"
        /// alert. With no steps found nothing happens and no alert is shown.
        /// </summary>
        private void UpdateStatus()
        {
            AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps oBPM_TemplateFlowSteps = new AutoDCR.SWC.Setup.BLL.BPM_TemplateFlowSteps();
            List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps> Lst_BPM_TemplateFlowSteps = new List<AutoDCR.SWC.Setup.EL.BPM_TemplateFlowSteps>();

            if (hidCondition.Value != "")
            {
                Lst_BPM_TemplateFlowSteps = oBPM_TemplateFlowSteps.GetTemplateFlowStepsList(Convert.ToInt32(hidCondition.Value), -1,false);
                if (Lst_BPM_TemplateFlowSteps.Count > 0)
                {
                    AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                    XmlDocument oXMLDoc = new XmlDocument();
                    oXMLDoc.XmlResolver = null;
                    string strGridXML = string.Empty;
                    strGridXML = hdnGridXML.Value;
                    if (!String.IsNullOrEmpty(strGridXML) && strGridXML != null && strGridXML != "0")
                    {
                        oXMLDoc.LoadXml(HttpUtility.HtmlDecode(hdnGridXML.Value));
                        XmlNodeList dataFlows = oXMLDoc.GetElementsByTagName("B");
                        if (dataFlows.Count > 0)
                        {
                            foreach (XmlElement cond_upd in dataFlows[0])
                            {
                                if (!string.IsNullOrEmpty(cond_upd.GetAttribute("ID")))
                                {
                                    // Only rows whose HSTS equals Enabled are updated; other
                                    // statuses are left alone. HSTS must be numeric on every row
                                    // that has an ID.
                                    if (Convert.ToInt32(cond_upd.GetAttribute("HSTS")) == (int)Enums.enWorkFlowStatus.Enabled)
                                    {
                                        oBPM_FlowConditions.UpdateStatus(Convert.ToInt32(cond_upd.GetAttribute("ID")), (int)Enums.enWorkFlowStatus.Enabled);
                                        // The alert and reload are queued once per enabled row, so
                                        // two enabled rows give two alerts.
                                        RadAjaxManager1.ResponseScripts.Add("radalert('Status updated successfully.', 330, 100, 'Save', null,null);");
                                        RadAjaxManager1.ResponseScripts.Add("ReloadWorkFlowList();");
                                    }
                                }
                            }
                        }
                        
                    }
                    
                }
            }
            else
            {
                RadAjaxManager1.ResponseScripts.Add("radalert('Please save Process Flow first.', 330, 100, 'Alert', null,null);");
            }
        }
         
              
        /// <summary>
        /// Entry point for client AJAX calls; an argument that matches no case does nothing.
        /// </summary>
        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            string strArgument = e.Argument;

            switch (strArgument)
             {
                case "FillProcess":
                    FillProcess();
                    break;

                case "AddNew":
                    AddNewWorkFlow();
                    break;
               
                case "SaveDefinationData":

                    // A non-empty hidRowId means a condition row is open for step editing, so the
                    // client is told to run its process save instead.
                    if (hidRowId.Value.Trim() != string.Empty)
                    {
                        RadAjaxManager1.ResponseScripts.Add("clkSaveProcess()");
                    }
                    else
                    {
                        // A new definition must be saved first; its condition rows are saved only
                        // if that succeeds, and only the definition's saved alert is shown. For an
                        // existing definition the conditions alone are saved.
                        if (hidDefinationId.Value.Trim() == "0")
                        {
                            if (this.SaveDefinationData())
                                this.SaveConditonSteps();
                        }
                        else
                        {
                            if (this.SaveConditonSteps())
                                RadAjaxManager1.ResponseScripts.Add("radalert('Rules saved successfully.', 330, 100, 'Alert', null,null);");
                        }
                    }
                    
                    break;

                case "SaveConditonSteps":
                    this.SaveConditonSteps();
                    break;
                
                case "DeleteCondition":
                    this.DeleteProcessCondition();
                    break;

                case "SaveProcessData":                    
                    this.SaveProcessData();
                    break;

                case "DeleteProcessFlow":

                    this.DeleteProcessFlow();
                    break;

                // Opens step editing for the selected condition row after the rule check returns
                // true. It needs a selected row (hidRowId) and numeric hidRowId and hidRowSTP. The
                // reload passes that row's id and step count.
                case "CheckDuplicateRules":
                    
                    AutoDCR.SWC.Setup.BLL.BPM_FlowConditions oBPM_FlowConditions = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                    
                    if (hidRowId.Value.Trim() != string.Empty)
                    {
                        if (oBPM_FlowConditions.CheckDuplicateRules(Convert.ToInt32(hidDefinationId.Value), hidRules.Value.Trim(), true))
                        {
                            btnProcessAdds.Disabled = false;
                            btnProcessDeletes.Disabled = false;
                            RadAjaxManager1.ResponseScripts.Add("ReloadProcessFlow(" + Convert.ToInt32(hidRowId.Value) + "," + Convert.ToInt32(hidRowSTP.Value) + ")");
                        }
                        else
                        {
                            RadAjaxManager1.ResponseScripts.Add("radalert('Please add Conditions.', 330, 100, 'Alert', null,null);");
                        }
                    }
                    else
                    {
                        RadAjaxManager1.ResponseScripts.Add("radalert('Please Save No. of Steps first', 330, 100, 'Alert', null,null);");
                    }                    
                    break;

                case "UpdateStatus":

                    // Status changes rely on hidCondition and hdnGridXML as the client last set
                    // them.
                    this.UpdateStatus();
                    break;
            }
        }

      
    }
}
