<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Role.aspx.cs" Inherits="TELRELOR.Admin.RoleEntitlement.Role" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Role</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function ClearRole() {
            document.getElementById('txtRoleName').value = '';
            document.getElementById('hidSelectedRoleID').value = '0';
            document.getElementById('lblError').innerHTML = '';
        }
        function RefreshList() {
            ClearRole();
            if (Grids['divRoleList']) Grids['divRoleList'].reload();
        }
        // "Update" in a row of the role list puts the role into the form.
        window.Grids = window.Grids || {};
        Grids.OnClick = function (grid, row, col) {
            if (col != 'U') return;
            document.getElementById('hidSelectedRoleID').value = row.getAttribute('RID');
            document.getElementById('txtRoleName').value = row.getAttribute('N');
            document.getElementById('cboDepartment').value = row.getAttribute('DID');
        };
        window.onload = function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetRoleList',
                Params: { sOrgID: function () { return document.getElementById('hidOrgID').value; } } },
                Cols: [{ Name: 'SN', Caption: 'S.No.' }, { Name: 'D', Caption: 'Department' }, { Name: 'N', Caption: 'Role' }, { Name: 'U', Caption: '' }] },
                'divRoleList');
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <span id="lblError" runat="server"></span>
        <div>Department <select id="cboDepartment" runat="server"></select></div>
        <div>Role Name <input type="text" id="txtRoleName" runat="server" /></div>
        <button type="button" id="btnSaveRole" runat="server" onclick="ajaxRequest('SaveRole')">Save</button>
        <button type="button" id="Button1" runat="server" onclick="ClearRole()">Clear</button>
        <div id="divRoleList"></div>
        <asp:HiddenField ID="hidSelectedRoleID" runat="server" Value="0" />
        <asp:HiddenField ID="hidOrgID" runat="server" />
    </form>
</body>
</html>
