<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="office.aspx.cs" Inherits="TELRELOR.Admin.Master.office" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Office / Location</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }
        function isOffice() { return byId('hidPageFrom').value === 'Office'; }

        function SaveData() {
            if (byId('txtName').value.replace(/\s/g, '') === '') { radalert('Please enter the name.', 330, 100, 'Message', null, null); return; }
            if (byId('cboCategory').value === '0') { radalert('Please select the category.', 330, 100, 'Message', null, null); return; }
            ajaxRequest('SaveData');
        }

        // Activate / DeActivate the ticked rows: their IDs, comma-separated, in hidSelectedDeptID.
        function SetStatus(action) {
            var ids = [], g = Grids['divLocation'], rows = g && g.doc ? g.doc.getElementsByTagName('I') : [];
            for (var i = 0; i < rows.length; i++)
                if (rows[i].getAttribute('IsChecked') === '1' && rows[i].getAttribute('ID')) ids.push(rows[i].getAttribute('ID'));
            if (!ids.length) { radalert('Please select the row(s).', 330, 100, 'Message', null, null); return; }
            byId('hidSelectedDeptID').value = ids.join(',');
            ajaxRequest(action);
        }

        function clkReset() {
            byId('txtName').value = '';
            byId('txtOfficeCode').value = '';
            byId('hidSelectedID').value = '0';
            byId('hidSelectedPOffice').value = '0';
            byId('hidSelectedCategory').value = '0';
            byId('btnAdd').textContent = 'Add';
        }

        function RefreshList() {
            clkReset();
            if (Grids['divLocation']) Grids['divLocation'].reload();
        }

        // Update: the row goes into the form and its category and parent are selected again.
        // Add Post: the sanctioned posts of the office; Map Location: the locations it serves.
        Grids.OnClick = function (grid, row, col) {
            var id = row.getAttribute('ID');
            if (!id) return;
            if (col === 'PAdd') { window.open('PostDetails.aspx?sLocationID=' + id + '&sDeptID=' + row.getAttribute('DeptID')); return; }
            if (col === 'MapLoc') { window.open('OfficeLocationMapping.aspx?PageFrom=0&ProcessID=' + id); return; }
            if (col !== 'Update') return;
            byId('txtName').value = row.getAttribute('Name') || '';
            byId('txtOfficeCode').value = row.getAttribute('Code') || '';
            byId('hidSelectedID').value = id;
            byId('hidSelectedPOffice').value = row.getAttribute('POID');
            byId('hidSelectedCategory').value = row.getAttribute('LocType');
            if (isOffice()) { byId('cboParentDepartment').value = row.getAttribute('DeptID'); ajaxRequest('cboParentDepartment'); }
            else ajaxRequest('Loc_FillCat');
        };

        document.addEventListener('DOMContentLoaded', function () {
            var cols = [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'Code', Caption: 'Code' }, { Name: 'Name', Caption: 'Name' },
                { Name: 'PNAME', Caption: 'Parent' }, { Name: 'Def', Caption: 'Status' }, { Name: 'Update', Caption: '' }];
            if (isOffice()) cols.push({ Name: 'PAdd', Caption: '' }, { Name: 'MapLoc', Caption: '' });
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getOfficeGrid',
                    Params: { sDeptID: function () { return isOffice() ? byId('cboParentDepartment').value : ''; }, piGroupType: function () { return byId('hidCategoryType').value; } } },
                Cols: cols }, 'divLocation');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="IdType" runat="server" />
        <div>Name <input type="text" id="txtName" runat="server" maxlength="200" /> <asp:Label ID="lblNameCount" runat="server" /></div>
        <div>Code <input type="text" id="txtOfficeCode" runat="server" maxlength="50" /> <asp:Label ID="lblOfficeCodeCount" runat="server" /></div>
        <div><asp:Label ID="IdDep" runat="server" Text="Department" />
            <select id="cboParentDepartment" runat="server" onchange="ajaxRequest('cboParentDepartment')"><option value="0">---Department---</option></select></div>
        <div>Category <select id="cboCategory" runat="server" onchange="ajaxRequest(isOffice() ? 'cboCategory' : 'cboCategoryLoc')"></select></div>
        <div>Parent Category <select id="cboParentCategory" runat="server" onchange="ajaxRequest('cboParentCategory')"></select></div>
        <div><asp:Label ID="IdParent" runat="server" Text="Parent Office" /> <select id="cboParentOffice" runat="server"></select></div>
        <button type="button" id="btnAdd" onclick="SaveData()">Add</button>
        <button type="button" id="btnReset" runat="server" onclick="clkReset()">Reset</button>
        <button type="button" id="btnActivate" runat="server" onclick="SetStatus('Activate')">Activate</button>
        <button type="button" id="btnDeactivate" runat="server" onclick="SetStatus('DeActivate')">Deactivate</button>
        <asp:Label ID="lblLocationList" runat="server" />
        <asp:HiddenField ID="hidSelectedDeptID" runat="server" Value="0" />
        <asp:HiddenField ID="hidStateID" runat="server" Value="0," />
        <asp:HiddenField ID="hidDistrictID" runat="server" Value="0," />
        <asp:HiddenField ID="hidTalukaID" runat="server" Value="0," />
        <asp:HiddenField ID="hidVillageID" runat="server" Value="0," />
        <asp:HiddenField ID="hidSelectedID" runat="server" Value="0" />
        <asp:HiddenField ID="hidSelectedPOffice" runat="server" Value="0" />
        <asp:HiddenField ID="hidCategoryType" runat="server" />
        <asp:HiddenField ID="hidSelectedCategory" runat="server" Value="0" />
        <asp:HiddenField ID="hidPageFrom" runat="server" />
        <div id="divLocation"></div>
    </form>
</body>
</html>
