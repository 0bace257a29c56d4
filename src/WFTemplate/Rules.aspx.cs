/*
 * Code-behind for editing the qualifiers of a workflow rule. The rule, step, module, process and
 * template ids come from the query string. Existing qualifiers are loaded into a list box, and the
 * field dropdown is filled from an organisation XML config. A rule is stored as two parallel
 * strings, the qualifier values and their display texts, each joined with " And ", which
 * LoadConditions splits back on the same separator. AJAX requests add or remove list entries and
 * save the list, first checking the joined values for a duplicate within the template, then
 * storing one qualifier record per entry and updating the rule.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

using System.Xml;
using AutoDCR.SWC.Global;

using AutoDCR.SWC.Setup.EL;
using AutoDCR.SWC.Setup.BLL;

using Telerik.Web.UI;

namespace TELRELOR.Admin.WFTemplate
{
    public partial class Rules : System.Web.UI.Page
    {
        #region Properties

        /// <summary>
        /// Each id property reads its own query-string key and returns 0 when it is missing or
        /// empty; a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public int iRuleId
        {
            get
            {
                if (Request.QueryString["iRuleId"] == null || String.IsNullOrEmpty(Request.QueryString["iRuleId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iRuleId"]);
                }
            }
        }


        public int StepNo
        {
            get
            {
                if (Request.QueryString["StepNo"] == null || String.IsNullOrEmpty(Request.QueryString["StepNo"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["StepNo"]);
                }
            }
        }

        public int iModuleId
        {
            get
            {
                if (Request.QueryString["iModuleId"] == null || String.IsNullOrEmpty(Request.QueryString["iModuleId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iModuleId"]);
                }
            }
        }

        public int iProcessId
        {
            get
            {
                if (Request.QueryString["iProcessId"] == null || String.IsNullOrEmpty(Request.QueryString["iProcessId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iProcessId"]);
                }
            }
        }

        public int iTemplateId
        {
            get
            {
                if (Request.QueryString["iTemplateId"] == null || String.IsNullOrEmpty(Request.QueryString["iTemplateId"]))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToInt32(Request.QueryString["iTemplateId"]);
                }
            }
        }

        #endregion

        #region Page Defaults

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Rule id and step are copied into hidden fields on first load only.
                hidRuleId.Value = iRuleId.ToString();
                hidStepNo.Value = StepNo.ToString();
                LstCritAns.Items.Clear();
                LoadConditions();
                // The field dropdown is filled only when both module and process ids are positive;
                // otherwise it is not filled here.
                if (iModuleId > 0 && iProcessId > 0)
                {
                    FillQualifierXML();
                }
            }
        }

        #endregion

        #region Functions

        private void FillQualifierXML()
        {
            XmlDocument xmlDoc = null;
            XmlNode xmlNode = null;
            XmlNode xmlMenu = null;
            XmlNode xmlSubMenu = null;

            // The config file is read from the organisation path returned by Config.ORGPath.
            string sFilePath = Config.ORGPath() + "\\DocumentConfigList.xml";
            int i = 1;
            xmlDoc = new XmlDocument();
            xmlDoc.Load(sFilePath);
            xmlNode = xmlDoc.SelectSingleNode("Tree");
            DrpField.Items.Clear();
            DrpField.Items.Insert(0, "-- Select --");
            // The "-1" placeholder is the value AddCrit rejects, and i starts at 1 so the loaded
            // fields follow it.
            DrpField.Items[0].Value = "-1";
            if (xmlNode != null)
            {
                foreach (XmlNode childMenu in xmlNode.ChildNodes)
                {
                    xmlSubMenu = childMenu;
                    // Nodes without attributes, such as text or comments, are skipped; element
                    // children must carry a Code attribute or the comparison throws.
                    if (xmlSubMenu.Attributes != null)
                    {
                        // Only the group whose Code matches the classification code for iProcessId
                        // contributes fields.
                        if (xmlSubMenu.Attributes["Code"].Value == clsSetupCommon.GetProductclassificationCode(iProcessId))
                        {
                            foreach (XmlNode mainMenu in xmlSubMenu.ChildNodes)
                            {
                                xmlMenu = mainMenu;

                                // Within that group each child needs an IsFlowApplied attribute,
                                // and those with "1" also need Text and Value, which become the
                                // shown text and stored value.
                                if (xmlMenu.Attributes["IsFlowApplied"].Value == "1")
                                {
                                    DrpField.Items.Insert(i, xmlMenu.Attributes["Text"].Value);
                                    DrpField.Items[i].Value = xmlMenu.Attributes["Value"].Value;
                                    i++;
                                }
                            }
                        }
                    }
                }
            }
            xmlNode = null;
            xmlDoc = null;
        }

        private void LoadConditions()
        {
            // Nothing is loaded for a new rule (id 0) or when no condition exists for the id.
            if (iRuleId > 0)
            {
                AutoDCR.SWC.Setup.BLL.BPM_FlowConditions objFC = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                AutoDCR.SWC.Setup.EL.BPM_FlowConditions objFCEL = new AutoDCR.SWC.Setup.EL.BPM_FlowConditions();

                objFCEL = objFC.GetDetailByRuleId(iRuleId);
                if (objFCEL != null)
                {
                    if (objFCEL.Rules != string.Empty)
                    {
                        // Rules and RuleText are split on the same " And " and paired by position,
                        // so RuleText needs at least as many parts; "Amt > 100 And Qty = 5" with
                        // "Amount > 100 And Quantity = 5" gives two items, e.g. value "Amt > 100"
                        // shown as "Amount > 100".
                        string[] arrAttributeValue = System.Text.RegularExpressions.Regex.Split(objFCEL.Rules, " And ");
                        string[] arrAttributeText = System.Text.RegularExpressions.Regex.Split(objFCEL.RuleText, " And ");
                        if (arrAttributeValue.Length > 0)
                        {
                            for (int j = 0; j <= arrAttributeValue.Length - 1; j++)
                            {
                                ListItem oLI = new ListItem();
                                oLI.Text = arrAttributeText[j];
                                oLI.Value = arrAttributeValue[j];
                                LstCritAns.Items.Add(oLI);
                            }
                        }
                    }
                }
            }
        }

        private void AddCrit()
        {
            ListItem oLI = new ListItem();
            try
            {
                // Without a real field selection (empty or the "-1" placeholder) the method
                // returns and adds nothing.
                if (DrpField.SelectedValue != string.Empty && DrpField.SelectedValue != "-1")
                {
                    // Value uses the field's value and Text its label, with the same operator and
                    // criterion, e.g. field Amt/Amount, operator ">" and criterion 100 give value
                    // "Amt > 100" and text "Amount > 100".
                    oLI.Value = DrpField.SelectedItem.Value + " " + DrpOperator.SelectedItem.Text + " " + TxtCrit.Text;
                    oLI.Text = DrpField.SelectedItem.Text + " " + DrpOperator.SelectedItem.Text + " " + TxtCrit.Text;
                }
                else
                {
                    return;
                }
                if (LstCritAns.Items.Count > 0)
                {
                    // Duplicates are found by display text; a match shows an alert and leaves the
                    // list unchanged.
                    for (int i = 0; i <= LstCritAns.Items.Count - 1; i++)
                    {
                        if (LstCritAns.Items[i].Text == oLI.Text)
                        {
                            RadAjaxManager1.ResponseScripts.Add("radalert('Qualifier Is Already Added.',230, 100, 'Alert', null,null);");
                            return;
                        }
                    }
                }
                LstCritAns.Items.Add(oLI);
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        private void RemoveCrit()
        {
            try
            {
                if (LstCritAns.Items.Count > 0)
                {
                    // Nothing happens unless at least one item is selected.
                    if (LstCritAns.SelectedIndex > -1)
                    {
                        for (int i = 0; i < LstCritAns.Items.Count; i++)
                        {
                            if (LstCritAns.Items[i].Selected == true)
                            {
                                LstCritAns.Items.RemoveAt(LstCritAns.SelectedIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        private void SaveCondition()
        {
            AutoDCR.SWC.Setup.BLL.BPM_FlowConditions objBPMfc = null;
            AutoDCR.SWC.Setup.EL.BPM_FlowConditions objBPMfcel = null;

            AutoDCR.SWC.Setup.BLL.BPM_FlowConditionQualifiers objBPMFCQ = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditionQualifiers();
            AutoDCR.SWC.Setup.EL.BPM_FlowConditionQualifiers objBPMFCQEL = null;
            List<AutoDCR.SWC.Setup.EL.BPM_FlowConditionQualifiers> BPM_FlowConditionQualifiersELList = new List<AutoDCR.SWC.Setup.EL.BPM_FlowConditionQualifiers>();
            bool bstatus = false;
            StringBuilder sbRule = new StringBuilder();
            StringBuilder sbRuleText = new StringBuilder();

            try
            {
                // One qualifier record per list entry, all tied to iRuleId; values and texts are
                // joined in list order with " And " between entries but not after the last, e.g.
                // "A > 1" and "B = 2" give "A > 1 And B = 2".
                if (LstCritAns.Items.Count > 0)
                {
                    for (int i = 0; i <= LstCritAns.Items.Count - 1; i++)
                    {
                        objBPMFCQEL = new AutoDCR.SWC.Setup.EL.BPM_FlowConditionQualifiers();
                        objBPMFCQEL.RuleId = iRuleId;
                        objBPMFCQEL.AttributeValue = LstCritAns.Items[i].Value;
                        BPM_FlowConditionQualifiersELList.Add(objBPMFCQEL);
                        sbRule.Append(LstCritAns.Items[i].Value);
                        sbRuleText.Append(LstCritAns.Items[i].Text);
                        if (i != LstCritAns.Items.Count - 1)
                        {
                            sbRule.Append(" And ");
                            sbRuleText.Append(" And ");
                        }
                    }
                    if (BPM_FlowConditionQualifiersELList.Count > 0)
                    {
                        // The qualifiers are saved together before the rule, and the rule is
                        // updated only if this returns true.
                        bstatus = objBPMFCQ.Save(string.Empty, BPM_FlowConditionQualifiersELList);
                    }
                }
                else
                {
                    // An empty list counts as success, so the rule is saved with empty Rules and
                    // RuleText.
                    bstatus = true;
                }
                if (bstatus == true)
                {
                    objBPMfc = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                    objBPMfcel = new AutoDCR.SWC.Setup.EL.BPM_FlowConditions();
                    // The condition record must already exist for iRuleId; if the lookup returns
                    // null nothing is written and no message is sent.
                    objBPMfcel = objBPMfc.GetDetailByRuleId(iRuleId);
                    if (objBPMfcel != null)
                    {
                        objBPMfcel.Rules = Convert.ToString(sbRule);
                        objBPMfcel.RuleText = Convert.ToString(sbRuleText);
                        objBPMfc.Save(objBPMfcel);
                        // The stored rule values are echoed into hfConditions, and the alert
                        // script also runs CloseOnReload.
                        hfConditions.Value = Convert.ToString(sbRule);
                        RadAjaxManager1.ResponseScripts.Add("radalert('Record Saved Successfully.',230, 100, 'Alert', CloseOnReload(),null);");
                    }

                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        #endregion

        protected void RadAjaxManager1_AjaxRequest1(object sender, Telerik.Web.UI.AjaxRequestEventArgs e)
        {
            try
            {
                // Arguments are matched exactly; unknown ones do nothing.
                switch (e.Argument)
                {
                    case ("ClkAddCrit"):
                        AddCrit();
                        break;
                    case ("ClkRemoveCrit"):
                        RemoveCrit();
                        break;
                    case ("clkAddCondition"):
                        {
                            AutoDCR.SWC.Setup.BLL.BPM_FlowConditions objBPMfc = new AutoDCR.SWC.Setup.BLL.BPM_FlowConditions();
                            StringBuilder sbRule = new StringBuilder();
                            // The values are joined exactly as SaveCondition joins them, so the
                            // duplicate check sees the string that would be stored.
                            if (LstCritAns.Items.Count > 0)
                            {
                                for (int i = 0; i <= LstCritAns.Items.Count - 1; i++)
                                {
                                    sbRule.Append(LstCritAns.Items[i].Value);
                                    if (i != LstCritAns.Items.Count - 1)
                                    {
                                        sbRule.Append(" And ");
                                    }
                                }
                            }
                            // Validate duplicate rules, also when the condition is empty
                            if (objBPMfc.CheckDuplicateRules(iTemplateId, sbRule.ToString(), sbRule.ToString() == ""))
                            {
                                RadAjaxManager1.ResponseScripts.Add("radalert('Rules Already Exists!',230,100,'Alert',null,null);");
                            }
                            else
                            {
                                SaveCondition();
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
