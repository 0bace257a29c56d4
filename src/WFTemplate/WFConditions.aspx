<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WFConditions.aspx.cs" Inherits="TELRELOR.Admin.WFTemplate.WFConditions" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>Work Flow Definition</title>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function el(id) { return document.getElementById(id); }

        // The rules of the workflow (GetConditionsList); the grid's data goes back in hdnGridXML.
        function ReloadWorkFlowList() {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetConditionsList',
                    Params: { DefinationId: function () { return el('hidDefinationId').value; }, RuleId: function () { return el('hidRuleId').value; } } },
                Upload: { Field: 'hdnGridXML' },
                Cols: [{ Name: 'IsChecked', Caption: '', Type: 'Bool', CanEdit: 1 }, { Name: 'ID', Caption: 'Rule (click for its steps)' }, { Name: 'DEF', Caption: 'Condition' },
                    { Name: 'STP', Caption: 'No. of Steps', CanEdit: 1 }, { Name: 'STS', Caption: 'Status' }, { Name: 'SV', Caption: '' }] }, 'gridConditions');
        }

        // The steps of a rule (GetProcessFlowList), padded to the number of steps, the designation chosen from hdnDESIG; the data goes back in hdnProcessGridXML.
        function ReloadProcessFlow(ruleId, steps) {
            el('hidCondition').value = ruleId;
            el('hidTotalSteps').value = steps;
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetProcessFlowList', Params: { RuleId: ruleId, StepNo: steps } },
                Upload: { Field: 'hdnProcessGridXML' },
                Cols: [{ Name: 'IsChecked', Type: 'Bool' }, { Name: 'STPNO', CanEdit: 1 },
                    { Name: 'DESIG', Type: 'Enum', CanEdit: 1, Enum: el('hdnDESIG').value, EnumKeys: el('hdnDESIGKeys').value }, { Name: 'CREAT', Type: 'Bool', CanEdit: 0 },
                    { Name: 'REVW', Type: 'Bool' }, { Name: 'APRV', Type: 'Bool' }, { Name: 'RTRN', Type: 'Bool' }, { Name: 'RJCT', Type: 'Bool' }, { Name: 'ONHLD', Type: 'Bool' }] }, 'gridProcess');
        }

        function clkSaveProcess() { ajaxRequest('SaveProcessData'); }

        function saveDefinition() {
            el('hidShowSubmit').value = '1';
            ajaxRequest('SaveDefinationData');
        }

        function enc(s) { return s.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;'); }

        // A new rule with its number of steps, saved at once.
        function addRule() {
            var steps = prompt('No. of steps', '1');
            if (steps === null) return;
            var g = Grids['gridConditions'], xml = g ? g.getXML() : '<Grid><Body><B></B></Body></Grid>', i = xml.indexOf('</B>');
            xml = xml.slice(0, i) + '<I ID="" STP="' + parseInt(steps, 10) + '" HSTS="0" RULE="" DEF="" ISActive="1"/>' + xml.slice(i);
            el('hdnGridXML').value = enc(xml);
            el('hidRowId').value = '';
            saveDefinition();
        }

        function checkedIds(gridId) {
            var g = Grids[gridId], ids = [];
            if (!g || !g.doc) return '';
            var rows = g.doc.getElementsByTagName('I');
            for (var i = 0; i < rows.length; i++)
                if (rows[i].getAttribute('IsChecked') === '1' && rows[i].getAttribute('ID')) ids.push(rows[i].getAttribute('ID'));
            return ids.join(',');
        }

        function deleteRules() {
            el('hdnConditionIds').value = checkedIds('gridConditions');
            if (el('hdnConditionIds').value !== '') ajaxRequest('DeleteCondition');
        }

        function addStep() {
            if (el('hidCondition').value !== '') ReloadProcessFlow(el('hidCondition').value, parseInt(el('hidTotalSteps').value || '0', 10) + 1);
        }

        function deleteSteps() {
            el('hdnProcessIds').value = checkedIds('gridProcess');
            if (el('hdnProcessIds').value !== '') ajaxRequest('DeleteProcessFlow');
        }

        Grids.OnClick = function (grid, row, col) {
            if (grid.id !== 'gridConditions' || !row.getAttribute('ID')) return;
            el('hidRowId').value = row.getAttribute('ID');
            el('hidRowSTP').value = row.getAttribute('STP');
            el('hidRules').value = row.getAttribute('RULE');
            if (col === 'DEF') {
                window.open('Rules.aspx?iRuleId=' + row.getAttribute('ID') + '&StepNo=' + row.getAttribute('STP') + '&iModuleId=' + el('hidModuleId').value +
                    '&iProcessId=' + el('hidProcessId').value + '&iTemplateId=' + el('hidDefinationId').value, 'Rules', 'width=600,height=400');
            } else if (col === 'STS' && row.getAttribute('HSTS') === '0') {
                row.setAttribute('HSTS', '1');
                el('hdnGridXML').value = enc(grid.getXML());
                ajaxRequest('UpdateStatus');
            } else if (col === 'SV') {
                ajaxRequest('SaveConditonSteps');
            } else if (col !== 'IsChecked' && col !== 'STP') {
                ajaxRequest('CheckDuplicateRules');
            }
        };

        document.addEventListener('DOMContentLoaded', function () {
            if (el('hidDefinationId').value !== '0' && el('hidDefinationId').value !== '') ReloadWorkFlowList();
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div>
            <asp:Label ID="Label2" runat="server" Text="Module" />
            <select id="cboModule" runat="server" onchange="ajaxRequest('FillProcess');"></select>
            Process <select id="cboProcess" runat="server"></select>
        </div>
        <div>
            <button type="button" id="btnAdd" runat="server" onclick="ajaxRequest('AddNew');">New</button>
            <button type="button" id="btnSave" runat="server" onclick="saveDefinition();">Save</button>
            <button type="button" id="btnBack" runat="server" onclick="window.location.href='WFLst.aspx';">Back</button>
        </div>
        <h4>Rules</h4>
        <button type="button" id="btnAddRules" runat="server" onclick="addRule();">Add Rule</button>
        <button type="button" id="btnDeleteRules" runat="server" onclick="deleteRules();">Delete Rules</button>
        <div id="gridConditions"></div>
        <h4>Process Flow</h4>
        <button type="button" id="btnProcessAdds" runat="server" onclick="addStep();">Add Step</button>
        <button type="button" id="btnProcessDeletes" runat="server" onclick="deleteSteps();">Delete Steps</button>
        <button type="button" onclick="clkSaveProcess();">Save Process Flow</button>
        <div id="gridProcess"></div>
        <asp:HiddenField ID="hdnDESIG" runat="server" />
        <asp:HiddenField ID="hdnDESIGKeys" runat="server" />
        <asp:HiddenField ID="hdnGridXML" runat="server" />
        <asp:HiddenField ID="hidDefinationId" runat="server" />
        <asp:HiddenField ID="hidRuleId" runat="server" />
        <asp:HiddenField ID="hidShowSubmit" runat="server" />
        <asp:HiddenField ID="hidRules" runat="server" />
        <asp:HiddenField ID="hidRowSTP" runat="server" />
        <asp:HiddenField ID="hidRowId" runat="server" />
        <asp:HiddenField ID="hidTGRowId" runat="server" />
        <asp:HiddenField ID="hidTotalSteps" runat="server" />
        <asp:HiddenField ID="hidProcessId" runat="server" />
        <asp:HiddenField ID="hidModuleId" runat="server" />
        <asp:HiddenField ID="hdnConditionIds" runat="server" />
        <asp:HiddenField ID="hdnProcessGridXML" runat="server" />
        <asp:HiddenField ID="hidCondition" runat="server" />
        <asp:HiddenField ID="hdnProcessIds" runat="server" />
    </form>
</body>
</html>
