<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department.aspx.cs" Inherits="TELRELOR.Admin.Department.Department" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Department</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }

        // Add (hidSelectedDeptID "0") or update (the ID of the row chosen with Update).
        function SaveData() {
            if (byId('txtDepartmentName').value.replace(/\s/g, '') === '') { radalert('Please enter the department name.', 330, 100, 'Message', null, null); return; }
            ajaxRequest('SaveData');
        }

        // Activate / DeActivate the ticked rows: their IDs, comma-separated, in hidSelectedDeptID.
        function SetStatus(action) {
            var ids = [], g = Grids['divDepartment'], rows = g && g.doc ? g.doc.getElementsByTagName('I') : [];
            for (var i = 0; i < rows.length; i++)
                if (rows[i].getAttribute('IsChecked') === '1') ids.push(rows[i].getAttribute('ID'));
            if (!ids.length) { radalert('Please select department(s).', 330, 100, 'Message', null, null); return; }
            byId('hidSelectedDeptID').value = ids.join(',');
            ajaxRequest(action);
        }

        function clkReset() {
            byId('txtCodeNo').value = '';
            byId('txtDepartmentName').value = '';
            byId('cboDepartmentType').selectedIndex = 0;
            byId('hidSelectedDeptID').value = '0';
            byId('btnAdd').textContent = 'Add';
            if (Grids['divDepartment']) Grids['divDepartment'].reload();
        }

        // Update in a row: the row goes into the form.
        Grids.OnClick = function (grid, row, col) {
            if (col !== 'Update') return;
            byId('txtCodeNo').value = row.getAttribute('Code') || '';
            byId('txtDepartmentName').value = row.getAttribute('Name') || '';
            byId('cboDepartmentType').value = Number(row.getAttribute('PID')) > 0 ? row.getAttribute('PID') : '0';
            byId('hidSelectedDeptID').value = row.getAttribute('ID');
            byId('btnAdd').textContent = 'Update';
        };

        document.addEventListener('DOMContentLoaded', function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getDepartmentList', Params: { sParentID: '0' } },
                Cols: [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'Code', Caption: 'Code' }, { Name: 'Name', Caption: 'Department' },
                    { Name: 'PNAME', Caption: 'Parent' }, { Name: 'Def', Caption: 'Status' }, { Name: 'Update', Caption: '' }] }, 'divDepartment');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div>Code <input type="text" id="txtCodeNo" runat="server" maxlength="50" /> <asp:Label ID="lblCodeNoCount" runat="server" /></div>
        <div>Department Name <input type="text" id="txtDepartmentName" runat="server" maxlength="200" /> <asp:Label ID="lblDeptNameCount" runat="server" /></div>
        <div>Parent Type <asp:DropDownList ID="cboDepartmentType" runat="server" /></div>
        <button type="button" id="btnAdd" runat="server" onclick="SaveData()">Add</button>
        <button type="button" id="btnReset" runat="server" onclick="clkReset()">Reset</button>
        <button type="button" id="btnActivate" runat="server" onclick="SetStatus('Activate')">Activate</button>
        <button type="button" id="btnDeActivate" runat="server" onclick="SetStatus('DeActivate')">Deactivate</button>
        <asp:Label ID="Label2" runat="server" Text="Departments" />
        <asp:HiddenField ID="hidSelectedDeptID" runat="server" Value="0" />
        <div id="divDepartment"></div>
    </form>
</body>
</html>
