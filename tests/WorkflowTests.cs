/*
 * Tests the workflow template pages by driving their Ajax postbacks and then checking the rows
 * written to the database. NewProcess inserts a module and process for each test to own, and Grid,
 * Rule and Step build the encoded TreeGrid XML that the pages read from hidden fields. OpenNew,
 * SaveNew and SaveSteps replay the page in the order it enforces: definition first, then rule step
 * counts, then each rule's steps. NewRules inserts a definition and two rules directly so
 * Rules.aspx can be opened on them.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;

namespace TELRELOR.Admin.Tests
{
    // Workflow templates: WFLst, the definition page (WFConditions.aspx) and its rules' conditions (Rules.aspx).
    public class WorkflowTests
    {
        private const string Ajax = "RadAjaxManager1";

        private static int Int(string sql, params object[] values)
        {
            // Convert.ToInt32 accepts the boxed integer from the database and also numeric text,
            // which the string_agg query relies on when one id remains.
            return Convert.ToInt32(Site.Scalar(sql, values));
        }

        // A module of its own under the unit of work 8 with one process (flow applied); returns { moduleId, processId }.
        private static int[] NewProcess(string code = null)
        {
            // Eight hex characters of a GUID keep names from colliding across runs; the process
            // row's ParentId is the new module's Id, tying the two together.
            string name = Guid.NewGuid().ToString("N").Substring(0, 8);
            int module = Int("INSERT INTO ProductClassification (ParentId, Name, Code, Type, IsDocNumApplied, IsFlowApplied) " +
                "VALUES (8, @p0, @p0, 'pCategory', 1, 1) RETURNING Id", "Module " + name);
            int process = Int("INSERT INTO ProductClassification (ParentId, Name, Code, Type, IsDocNumApplied, IsFlowApplied) " +
                "VALUES (@p0, @p1, @p2, 'pDocument', 1, 1) RETURNING Id", module, "Process " + name, code ?? name);
            return new[] { module, process };
        }

        // The grid XML as the page's TreeGrid hands it back (HTML-encoded).
        private static string Grid(params string[] rows)
        {
            return WebUtility.HtmlEncode("<Grid><Body><B>" + string.Concat(rows) + "</B></Body></Grid>");
        }

        /// <summary>
        /// An empty id marks a new rule row; STP is its number of steps and HSTS its status, so
        /// Rule(rule, 1, 1) posts an existing one-step rule asking to be enabled.
        /// </summary>
        private static string Rule(object id, object steps, int status = 0, string rule = "")
        {
            return "<I ID=\"" + id + "\" STP=\"" + steps + "\" HSTS=\"" + status + "\" RULE=\"" + rule + "\" DEF=\"\" ISActive=\"1\"/>";
        }

        private static string Step(int stepNo, string desig, int approve = 0)
        {
            // Only step 1 is flagged CREAT, every step is marked for review, approve sets APRV,
            // and ID and RULID are posted empty.
            return "<I ID=\"\" STPNO=\"" + stepNo + "\" DESIG=\"" + desig + "\" CREAT=\"" + (stepNo == 1 ? 1 : 0) + "\" REVW=\"1\" APRV=\"" + approve +
                "\" RTRN=\"0\" RJCT=\"0\" ONHLD=\"0\" RULID=\"\"/>";
        }

        // Signs in, opens a new definition and picks the module.
        private static Site OpenNew(int module)
        {
            Site site = Site.SignIn();
            site.Get("WFTemplate/WFConditions.aspx");
            // FillProcess fills the process list for the chosen module, from which SaveNew then
            // posts a process.
            site.PostBack(Ajax, "FillProcess", "cboModule", module.ToString());
            return site;
        }

        // Saves a new definition of the module and process with rules of the given numbers of steps; returns its Id.
        private static int SaveNew(Site site, int[] p, params int[] steps)
        {
            // Every requested step count becomes a new rule row, so SaveNew(site, p, 1, 2) posts
            // two rules of one and two steps.
            site.PostBack(Ajax, "SaveDefinationData", "cboModule", p[0].ToString(), "cboProcess", p[1].ToString(), "hidShowSubmit", "1",
                "hdnGridXML", Grid(steps.Select(s => Rule("", s)).ToArray()));
            // Read from the hidden field of the returned page; when the save is refused it holds
            // 0, which the duplicate test asserts.
            return int.Parse(site.Value("hidDefinationId"));
        }

        private static int FirstRule(int definition)
        {
            // The lowest Id among the definition's rules, which the tests take as the first rule.
            return Int("SELECT min(Id) FROM BPM_FlowConditions WHERE TemplateId = @p0", definition);
        }

        private static string SaveSteps(Site site, int rule, params string[] steps)
        {
            // The rule row is reposted with its step count set to the number of steps passed, so
            // two Step strings post STP="2"; the steps go in a second grid field.
            return site.PostBack(Ajax, "SaveProcessData", "hidCondition", rule.ToString(), "hdnGridXML", Grid(Rule(rule, steps.Length)),
                "hdnProcessGridXML", Grid(steps));
        }

        [Fact]
        public void WFLst_Opens()
        {
            Site site = Site.SignIn();
            site.Get("WFTemplate/WFLst.aspx");
            Assert.Contains("id=\"gridWorkFlows\"", site.Html);
            Assert.Contains("CommonService.asmx/GetWorkFlowList", site.Html);
        }

        [Fact]
        public void Definition_ModuleLoadsOnlyItsFlowProcesses()
        {
            Site site = Site.SignIn();
            site.Get("WFTemplate/WFConditions.aspx");
            // The process list is rebuilt per module: after picking 82 it holds 821 and neither of
            // the other names checked.
            Assert.Contains("<option value=\"81\">Building Proposal</option>", site.Html);
            site.PostBack(Ajax, "FillProcess", "cboModule", "82");
            Assert.Contains("<option value=\"821\">Occupancy Certificate</option>", site.Html);
            Assert.DoesNotContain("Plinth Inspection", site.Html);
            Assert.DoesNotContain("New Building Permission", site.Html);
        }

        [Fact]
        public void Definition_SavesWithRules_SecondForSameProcessRefused()
        {
            int[] p = NewProcess();
            Site site = OpenNew(p[0]);
            // One two-step rule; the queries confirm organisation 1 and that rule's NoOfSteps of
            // 2.
            int definition = SaveNew(site, p, 2);
            Assert.Contains("Work Flow saved successfully.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM BPM_FlowDefinition WHERE Id = @p0 AND ModuleId = @p1 AND ProcessId = @p2 AND OrgId = 1",
                definition, p[0], p[1]));
            Assert.Equal(2, Int("SELECT NoOfSteps FROM BPM_FlowConditions WHERE TemplateId = @p0", definition));

            // A second session choosing the same process is refused: the hidden id comes back 0,
            // the message quotes the process name read from the database, and one definition
            // remains.
            Site other = OpenNew(p[0]);
            Assert.Equal(0, SaveNew(other, p, 1));
            Assert.Contains("selected process (" + Site.Scalar("SELECT Name FROM ProductClassification WHERE Id = @p0", p[1]) + ") is already defined, you can not create duplicate work flow.", other.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM BPM_FlowDefinition WHERE ProcessId = @p0", p[1]));
        }

        [Fact]
        public void Definition_OpensNewRulesSteps_SavesTwo_DeletesOne()
        {
            int[] p = NewProcess();
            Site site = OpenNew(p[0]);
            int rule = FirstRule(SaveNew(site, p, 2));
            // With no conditions posted, the answer is a ReloadProcessFlow call carrying the rule
            // and its step count.
            site.PostBack(Ajax, "CheckDuplicateRules", "hidRowId", rule.ToString(), "hidRowSTP", "2", "hidRules", "");
            Assert.Contains("ReloadProcessFlow(" + rule + ",2)", site.Html);
            // Two steps of designation 1, the second able to approve; the CanApprove query checks
            // that flag landed on step 2.
            SaveSteps(site, rule, Step(1, "1"), Step(2, "1", 1));
            Assert.Contains("Process Flow saved successfully.", site.Html);
            Assert.Contains("ReloadProcessFlow(" + rule + ",2);", site.Html);
            // Add Step and Delete Steps stay enabled after the save.
            Assert.DoesNotMatch("<button[^>]*id=\"btnProcess(Adds|Deletes)\"[^>]*disabled", site.Html);
            Assert.Equal(1, Int("SELECT CanApprove FROM BPM_TemplateFlowSteps WHERE RuleId = @p0 AND StepNo = 2 AND DesignationId = 1", rule));

            int step2 = Int("SELECT Id FROM BPM_TemplateFlowSteps WHERE RuleId = @p0 AND StepNo = 2", rule);
            // Ids go as a comma-terminated list with the rule's current step total; after deleting
            // step 2 one step row remains and NoOfSteps drops from 2 to 1.
            site.PostBack(Ajax, "DeleteProcessFlow", "hdnProcessIds", step2 + ",", "hidTotalSteps", "2", "hidCondition", rule.ToString());
            Assert.Contains("Flow deleted successfully.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM BPM_TemplateFlowSteps WHERE RuleId = @p0", rule));
            Assert.Equal(1, Int("SELECT NoOfSteps FROM BPM_FlowConditions WHERE Id = @p0", rule));
        }

        [Fact]
        public void Definition_EnablesRules_OnlyAfterProcessFlowSaved()
        {
            int[] p = NewProcess();
            Site site = OpenNew(p[0]);
            int rule = FirstRule(SaveNew(site, p, 1));
            // Enabling a rule before its steps are saved is refused and Status stays 0; after
            // SaveSteps the same request with hidCondition set enables it.
            site.PostBack(Ajax, "UpdateStatus", "hidCondition", "", "hdnGridXML", Grid(Rule(rule, 1, 1)));
            Assert.Contains("Please save Process Flow first.", site.Html);
            Assert.Equal(0, Int("SELECT Status FROM BPM_FlowConditions WHERE Id = @p0", rule));

            SaveSteps(site, rule, Step(1, "1", 1));
            site.PostBack(Ajax, "UpdateStatus", "hidCondition", rule.ToString(), "hdnGridXML", Grid(Rule(rule, 1, 1)));
            Assert.Contains("Status updated successfully.", site.Html);
            Assert.Equal(1, Int("SELECT Status FROM BPM_FlowConditions WHERE Id = @p0", rule));
        }

        [Fact]
        public void Definition_DeletesRule_RefusedWhileInUse()
        {
            int[] p = NewProcess();
            int definition = SaveNew(OpenNew(p[0]), p, 1, 2);
            int used = FirstRule(definition), free = Int("SELECT max(Id) FROM BPM_FlowConditions WHERE TemplateId = @p0", definition);
            // Mapping the first rule to a unit of work puts it in use; the second rule stays
            // unmapped.
            Site.Scalar("INSERT INTO BPM_FlowMapping (RuleId, UnitOfWorkId, ModuleId, ProcessId) VALUES (@p0, 8, @p1, @p2)", used, p[0], p[1]);

            // The saved workflow opens with its module and process fixed (the lists are disabled, so they are not posted).
            Site site = Site.SignIn();
            site.Get("WFTemplate/WFConditions.aspx?iWorkFlowId=" + definition);
            // The first delete is refused; the second removes the free rule, leaving only used,
            // whose id string_agg returns as text.
            site.PostBack(Ajax, "DeleteCondition", "hdnConditionIds", used + ",");
            Assert.Contains("Selected work flow is used in the transaction, it can not be deleted.", site.Html);
            site.PostBack(Ajax, "DeleteCondition", "hdnConditionIds", free + ",");
            Assert.Contains("Flow deleted successfully.", site.Html);
            Assert.Equal(used, Int("SELECT string_agg(Id::text, ',') FROM BPM_FlowConditions WHERE TemplateId = @p0", definition));
        }

        [Fact]
        public void Definition_RulesAndStepsRefusedWhenIncomplete()
        {
            // Module 81 is picked but no definition is saved on this session, so adding a rule is
            // refused outright.
            Site fresh = OpenNew(81);
            fresh.PostBack(Ajax, "SaveConditonSteps", "hdnGridXML", Grid(Rule("", 1)));
            Assert.Contains("Please save Work Flow Definition first.", fresh.Html);

            int[] p = NewProcess();
            Site site = OpenNew(p[0]);
            int definition = SaveNew(site, p, 1);
            // An empty step count and a zero count are each refused with their own message, and
            // the rule count stays at the one SaveNew created.
            site.PostBack(Ajax, "SaveConditonSteps", "hdnGridXML", Grid(Rule("", "")));
            Assert.Contains("Please provide the No. of steps.", site.Html);
            site.PostBack(Ajax, "SaveConditonSteps", "hidShowSubmit", "1", "hdnGridXML", Grid(Rule("", 0)));
            Assert.Contains("No. of steps should be greater that 0.", site.Html);
            Assert.Equal(1, Int("SELECT count(*) FROM BPM_FlowConditions WHERE TemplateId = @p0", definition));

            int rule = FirstRule(definition);
            // A step with no designation is refused and no step rows are written for the rule.
            SaveSteps(site, rule, Step(1, ""));
            Assert.Contains("Please select Designation.", site.Html);
            Assert.Equal(0, Int("SELECT count(*) FROM BPM_TemplateFlowSteps WHERE RuleId = @p0", rule));

            // CheckDuplicateRules refuses an empty row id, answers a non-empty hidRules with the
            // message asking for conditions, and with an id and empty hidRules issues the reload
            // call.
            site.PostBack(Ajax, "CheckDuplicateRules", "hidRowId", "");
            Assert.Contains("Please Save No. of Steps first", site.Html);
            site.PostBack(Ajax, "CheckDuplicateRules", "hidRowId", rule.ToString(), "hidRowSTP", "1", "hidRules", "PlotArea > 1");
            Assert.Contains("Please add Conditions.", site.Html);
            site.PostBack(Ajax, "CheckDuplicateRules", "hidRowId", rule.ToString(), "hidRowSTP", "1", "hidRules", "");
            Assert.Contains("ReloadProcessFlow(" + rule + ",1)", site.Html);
        }

        // A workflow of a process whose code is 8.1.1 in DocumentConfigList.xml, with two rules;
        // returns { template, rule1, rule2, module, process }.
        private static int[] NewRules()
        {
            int[] p = NewProcess("8.1.1");
            // The definition and two one-step rules are inserted straight into the tables, without
            // going through the pages.
            int template = Int("INSERT INTO BPM_FlowDefinition (OrgId, ModuleId, ProcessId, CriteriaId) VALUES (1, @p0, @p1, 1) RETURNING Id", p[0], p[1]);
            int rule1 = Int("INSERT INTO BPM_FlowConditions (TemplateId, NoOfSteps) VALUES (@p0, 1) RETURNING Id", template);
            int rule2 = Int("INSERT INTO BPM_FlowConditions (TemplateId, NoOfSteps) VALUES (@p0, 1) RETURNING Id", template);
            return new[] { template, rule1, rule2, p[0], p[1] };
        }

        private static Site OpenRule(int[] r, int rule)
        {
            Site site = Site.SignIn();
            // r is the array NewRules returns, so r[0] is the template and r[3], r[4] the module
            // and process; the step is always 1.
            site.Get("WFTemplate/Rules.aspx?iRuleId=" + rule + "&StepNo=1&iModuleId=" + r[3] + "&iProcessId=" + r[4] + "&iTemplateId=" + r[0]);
            return site;
        }

        private static string AddCrit(Site site, string field, string op, string value)
        {
            return site.PostBack(Ajax, "ClkAddCrit", "DrpField", field, "DrpOperator", op, "TxtCrit", value);
        }

        [Fact]
        public void Rules_QualifierFieldsFromConfig_AddRemove_DuplicateRefused()
        {
            // Rule id 0 opens the page with no saved rule; the offered fields include PlotArea but
            // not Ward.
            Site site = OpenRule(NewRules(), 0);
            Assert.Contains("<option value=\"PlotArea\">Plot Area</option>", site.Html);
            Assert.DoesNotContain(">Ward<", site.Html);

            AddCrit(site, "PlotArea", ">", "500");
            // The added qualifier shows as label, operator and value, entity-encoded, so > appears
            // as &gt;.
            Assert.Contains(">Plot Area &gt; 500</option>", site.Html);
            AddCrit(site, "PlotArea", ">", "500");
            Assert.Contains("Qualifier Is Already Added.", site.Html);
            AddCrit(site, "NoOfFloors", "<=", "3");
            Assert.Contains("No. of Floors &lt;= 3", site.Html);
            // Removal posts the item's value, which uses the field name NoOfFloors rather than its
            // label; only markup from LstCritAns onward is searched, so text earlier in the page
            // does not count.
            site.PostBack(Ajax, "ClkRemoveCrit", "LstCritAns", "NoOfFloors <= 3");
            Assert.DoesNotContain("No. of Floors", site.Html.Substring(site.Html.IndexOf("id=\"LstCritAns\"")));
            Assert.Contains("Plot Area &gt; 500</option>", site.Html);
        }

        [Fact]
        public void Rules_SavesCondition_SameRuleAgainRefused()
        {
            int[] r = NewRules();
            Site site = OpenRule(r, r[1]);
            AddCrit(site, "PlotArea", ">", "500");
            AddCrit(site, "NoOfFloors", "<=", "3");
            site.PostBack(Ajax, "clkAddCondition");
            Assert.Contains("Record Saved Successfully.", site.Html);
            // Qualifiers are joined with " And " in the order added: Rules holds field names,
            // RuleText their labels, and one qualifier row is stored per qualifier, two here.
            Assert.Equal("PlotArea > 500 And NoOfFloors <= 3|Plot Area > 500 And No. of Floors <= 3",
                Site.Scalar("SELECT Rules || '|' || RuleText FROM BPM_FlowConditions WHERE Id = @p0", r[1]));
            Assert.Equal(2, Int("SELECT count(*) FROM BPM_FlowConditionQualifiers WHERE RuleId = @p0", r[1]));
            // Reopened, the rule shows its qualifiers as they were added.
            Site again = OpenRule(r, r[1]);
            AddCrit(again, "PlotArea", ">", "500");
            Assert.Contains("Qualifier Is Already Added.", again.Html);

            // A second rule of the same template with the same qualifiers is refused, and its
            // Rules column stays an empty string.
            Site other = OpenRule(r, r[2]);
            AddCrit(other, "PlotArea", ">", "500");
            AddCrit(other, "NoOfFloors", "<=", "3");
            other.PostBack(Ajax, "clkAddCondition");
            Assert.Contains("Rules Already Exists!", other.Html);
            Assert.Equal("", Site.Scalar("SELECT Rules FROM BPM_FlowConditions WHERE Id = @p0", r[2]));
        }
    }
}
