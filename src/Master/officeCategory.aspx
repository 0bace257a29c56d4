<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="officeCategory.aspx.cs" Inherits="TELRELOR.Admin.Master.officeCategory" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Category</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }
        function isOffice() { return byId('hidCategoryType').value === '0'; }

        function SaveData() {
            if (byId('txtCategoryName').value.replace(/\s/g, '') === '') { radalert('Please enter the category name.', 330, 100, 'Message', null, null); return; }
            ajaxRequest('SaveData');
        }

        // Office mode: the department chosen gives the parent categories and the list.
        function Change_cboParentDepartment() {
            ajaxRequest('cboParentDepartment');
        }

        // Activate / DeActivate the ticked rows: their IDs, comma-separated, in hidSelectedID.
        function SetStatus(action) {
            var ids = [], g = Grids['divCategory'], rows = g && g.doc ? g.doc.getElementsByTagName('I') : [];
            for (var i = 0; i < rows.length; i++)
                if (rows[i].getAttribute('IsChecked') === '1' && rows[i].getAttribute('ID')) ids.push(rows[i].getAttribute('ID'));
            if (!ids.length) { radalert('Please select category(s).', 330, 100, 'Message', null, null); return; }
            byId('hidSelectedID').value = ids.join(',');
            ajaxRequest(action);
        }

        function clkReset() {
            byId('txtCategoryName').value = '';
            byId('txtShortName').value = '';
            byId('txtDescription').value = '';
            byId('chkMappingAttribute').checked = false;
            byId('cboParentCategory').selectedIndex = 0;
            byId('hidSelectedID').value = '0';
            byId('hidParentCategory').value = '0';
            byId('btnAdd').textContent = 'Add';
        }

        function RefreshList() {
            clkReset();
            if (Grids['divCategory']) Grids['divCategory'].reload();
        }

        // Update in a row: the row goes into the form.
        Grids.OnClick = function (grid, row, col) {
            if (col !== 'Update' || !row.getAttribute('ID')) return;
            byId('txtCategoryName').value = row.getAttribute('CATE') || '';
            byId('txtShortName').value = row.getAttribute('ShortName') || '';
            byId('txtDescription').value = row.getAttribute('Description') || '';
            byId('chkMappingAttribute').checked = row.getAttribute('IsMappingAttribute') === '1';
            byId('cboParentDepartment').value = isOffice() ? row.getAttribute('DeptID') : row.getAttribute('CategoryType');
            byId('cboParentCategory').value = row.getAttribute('PID');
            byId('hidParentCategory').value = row.getAttribute('PID');
            byId('hidSelectedID').value = row.getAttribute('ID');
            byId('btnAdd').textContent = 'Update';
        };

        document.addEventListener('DOMContentLoaded', function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getOfficeCategory',
                    Params: { sDeptID: function () { return isOffice() ? byId('cboParentDepartment').value : ''; }, piObjectCategory: function () { return byId('hidCategoryType').value; } } },
                Cols: [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'CATE', Caption: 'Category' }, { Name: 'ShortName', Caption: 'Short Name' },
                    { Name: 'PNAME', Caption: 'Parent' }, { Name: 'Def', Caption: 'Status' }, { Name: 'Update', Caption: '' }] }, 'divCategory');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="IdCatInfo" runat="server" />
        <div>Category Name <input type="text" id="txtCategoryName" runat="server" maxlength="200" /> <asp:Label ID="lblCategoryNameCount" runat="server" /></div>
        <div>Short Name <input type="text" id="txtShortName" runat="server" maxlength="50" /> <asp:Label ID="lblShortNameCount" runat="server" /></div>
        <div><asp:Label ID="IdDep" runat="server" Text="Department" /> <asp:DropDownList ID="cboParentDepartment" runat="server" /></div>
        <div>Parent Category <select id="cboParentCategory" runat="server"></select></div>
        <div><asp:Label ID="IdDescription" runat="server" Text="Description" /> <textarea id="txtDescription" runat="server"></textarea></div>
        <div><asp:Label ID="lblMappingAttribute" runat="server" Text="Mapping Attribute" /> <input type="checkbox" id="chkMappingAttribute" runat="server" /></div>
        <button type="button" id="btnAdd" onclick="SaveData()">Add</button>
        <button type="button" id="btnReset" runat="server" onclick="clkReset()">Reset</button>
        <button type="button" id="btnActivate" runat="server" onclick="SetStatus('Activate')">Activate</button>
        <button type="button" id="btnDeactivate" runat="server" onclick="SetStatus('DeActivate')">Deactivate</button>
        <asp:Label ID="lblCalterodyList" runat="server" />
        <asp:HiddenField ID="hidSelectedID" runat="server" Value="0" />
        <asp:HiddenField ID="hidCategoryType" runat="server" />
        <asp:HiddenField ID="hidParentCategory" runat="server" Value="0" />
        <asp:HiddenField ID="hidParentCatType" runat="server" />
        <div id="divCategory"></div>
    </form>
</body>
</html>
