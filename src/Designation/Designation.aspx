<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Designation.aspx.cs" Inherits="TELRELOR.Admin.Designation.Designation" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Designation</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }

        // Add (hidSelectedDeptID "0") or update (the ID of the row chosen with Update).
        function SaveData() {
            if (byId('cboParentDepartment').value === '0') { radalert('Please select the department.', 330, 100, 'Message', null, null); return; }
            if (byId('txtDesignationName').value.replace(/\s/g, '') === '') { radalert('Please enter the designation name.', 330, 100, 'Message', null, null); return; }
            ajaxRequest('SaveData');
        }

        // Activate / DeActivate the ticked rows: their IDs, comma-separated, in hidSelectedDeptID.
        function SetStatus(action) {
            var ids = [], g = Grids['divDesignation'], rows = g && g.doc ? g.doc.getElementsByTagName('I') : [];
            for (var i = 0; i < rows.length; i++)
                if (rows[i].getAttribute('IsChecked') === '1' && rows[i].getAttribute('ID')) ids.push(rows[i].getAttribute('ID'));
            if (!ids.length) { radalert('Please select designation(s).', 330, 100, 'Message', null, null); return; }
            byId('hidSelectedDeptID').value = ids.join(',');
            ajaxRequest(action);
        }

        // After a save or a change of status: an empty form and the grid anew.
        function RefreshList() {
            byId('txtDesignationName').value = '';
            byId('txtShortName').value = '';
            byId('txtSystemCode').value = '';
            byId('hidSelectedDeptID').value = '0';
            byId('HiddenFieldParentID').value = '';
            byId('btnAdd').textContent = 'Add';
            if (Grids['divDesignation']) Grids['divDesignation'].reload();
        }

        // Update in a row: the row goes into the form, and the parent list is loaded with its parent selected.
        Grids.OnClick = function (grid, row, col) {
            if (col !== 'Update' || !row.getAttribute('ID')) return;
            byId('txtDesignationName').value = row.getAttribute('Name') || '';
            byId('txtShortName').value = row.getAttribute('ShortName') || '';
            byId('txtSystemCode').value = row.getAttribute('SysCode') || '';
            byId('cboParentDepartment').value = row.getAttribute('DeptID');
            byId('hidSelectedDeptID').value = row.getAttribute('ID');
            byId('HiddenFieldParentID').value = row.getAttribute('PID');
            ajaxRequest('fillDesignByID');
        };

        document.addEventListener('DOMContentLoaded', function () {
            if (byId('hidSelectedDeptID').value !== '0') byId('btnAdd').textContent = 'Update';
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getDesignationList', Params: { sDeptID: function () { return byId('cboParentDepartment').value; } } },
                Cols: [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'Name', Caption: 'Designation' }, { Name: 'ShortName', Caption: 'Short Name' },
                    { Name: 'SysCode', Caption: 'System Code' }, { Name: 'PNAME', Caption: 'Parent' }, { Name: 'Def', Caption: 'Status' }, { Name: 'Update', Caption: '' }] }, 'divDesignation');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div>Department <select id="cboParentDepartment" runat="server" onchange="ajaxRequest('fillDesign')"></select></div>
        <div>Parent Designation <select id="cboParentDesignation" runat="server"></select></div>
        <div>Designation Name <input type="text" id="txtDesignationName" runat="server" maxlength="200" /> <asp:Label ID="lblDesignationNameCount" runat="server" /></div>
        <div>Short Name <input type="text" id="txtShortName" runat="server" maxlength="50" /> <asp:Label ID="lblShortNameCount" runat="server" /></div>
        <div>System Code <input type="text" id="txtSystemCode" runat="server" maxlength="50" /></div>
        <button type="button" id="btnAdd" runat="server" onclick="SaveData()">Add</button>
        <button type="button" id="Button1" runat="server" onclick="RefreshList()">Reset</button>
        <button type="button" id="Activate" runat="server" onclick="SetStatus('Activate')">Activate</button>
        <button type="button" id="Deactivate" runat="server" onclick="SetStatus('DeActivate')">Deactivate</button>
        <asp:Label ID="Label2" runat="server" Text="Designations" />
        <asp:HiddenField ID="hidSelectedDeptID" runat="server" Value="0" />
        <asp:HiddenField ID="HiddenFieldParentID" runat="server" />
        <div id="divDesignation"></div>
    </form>
</body>
</html>
