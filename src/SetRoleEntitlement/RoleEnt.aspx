<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleEnt.aspx.cs" Inherits="TELRELOR.Admin.SetRoleEntitlement.RoleEnt" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Role Entitlement</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="frmRoles" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager2" runat="server" OnAjaxRequest="RadAjaxManager2_AjaxRequest" />
        <telerik:RadAjaxLoadingPanel ID="radLoadingPanel" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="UserListDialog" runat="server" />
        </telerik:RadWindowManager>
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script>
                // The roles of the chosen department; a click on a role shows its entitlements.
                function LoadRoles() {
                    if (Grids['divRoles']) Grids['divRoles'].reload();
                    else TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetDeptRoleList',
                        Params: { DeptID: function () { return document.getElementById('cboDepartment').value; } } },
                        Cols: [{ Name: 'N', Caption: 'Role' }] }, 'divRoles');
                }
                window.Grids = window.Grids || {};
                Grids.OnClick = function (grid, row, col) {
                    document.getElementById('hidRoleId').value = row.getAttribute('RID');
                    document.getElementById('hdnRoleName').value = row.getAttribute('N');
                    ajaxRequest('CreateRoot');
                };
                window.onload = function () { if (document.getElementById('cboDepartment').value != '0') LoadRoles(); };
            </script>
        </telerik:RadCodeBlock>
        <asp:Panel ID="pnlForm" runat="server">
            <div>Department <select id="cboDepartment" runat="server" onchange="LoadRoles()"></select></div>
            <div id="divRoles"></div>
            <telerik:RadSplitter ID="RadSplitter11" runat="server">
                <telerik:RadPane ID="RadPane11" runat="server">
                    <asp:Label ID="lblRoleName" runat="server" />
                    <asp:Label ID="lblKey" runat="server" />
                    <asp:Label ID="lblKeys" runat="server" />
                </telerik:RadPane>
                <telerik:RadSplitBar ID="RadSplitBar2" runat="server" />
                <telerik:RadPane ID="RADLeftPaneRc1" runat="server">
                    <button type="button" id="btnMoveComponentUp" runat="server" onclick="ajaxRequest('MoveComponentUp')">Up</button>
                    <button type="button" id="btnMoveComponentDown" runat="server" onclick="ajaxRequest('MoveComponentDown')">Down</button>
                    <button type="button" id="btnReset" runat="server" onclick="ajaxRequest('Clear')">Reset</button>
                    <asp:LinkButton ID="lnkSubmit" runat="server" OnClick="lnkSubmit_Click">Show</asp:LinkButton>
                    <asp:LinkButton ID="lnkSave" runat="server" OnClick="lnkSave_Click">Save</asp:LinkButton>
                    <telerik:RadTreeView ID="RadTreeACL" runat="server" CheckBoxes="true"
                        OnNodeExpand="RadTreeACL_NodeExpand" OnNodeCollapse="RadTreeACL_NodeCollapse" />
                </telerik:RadPane>
            </telerik:RadSplitter>
            <div id="divLoading" runat="server"></div>
        </asp:Panel>
        <asp:HiddenField ID="hdnNodeAttr" runat="server" />
        <asp:HiddenField ID="hdnMenuStatus" runat="server" />
        <asp:HiddenField ID="hidAlert" runat="server" />
        <asp:HiddenField ID="hdnSelectedEntRow" runat="server" />
        <asp:HiddenField ID="hdnSelectedRoleRow" runat="server" />
        <asp:HiddenField ID="hdnKPStatus" runat="server" />
        <asp:HiddenField ID="hidType" runat="server" />
        <asp:HiddenField ID="hidParent" runat="server" />
        <asp:HiddenField ID="hidURL" runat="server" />
        <asp:HiddenField ID="hidID" runat="server" />
        <asp:HiddenField ID="hidRoleId" runat="server" Value="0" />
        <asp:HiddenField ID="hdnRoleName" runat="server" />
        <asp:HiddenField ID="hdnNodeClick" runat="server" />
    </form>
</body>
</html>
