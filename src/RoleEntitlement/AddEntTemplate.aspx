<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AddEntTemplate.aspx.cs" Inherits="TELRELOR.Admin.RoleEntitlement.AddEntTemplate" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Entitlement Template</title>
    <script src="../Scripts/common.js"></script>
    <script>
        // A click on a node remembers its id and attributes for Delete.
        function NodeClicked(li) {
            document.getElementById('hdnNodeClick').value = li.getAttribute('data-value');
            document.getElementById('hdnNodeAttr').value = li.getAttribute('data-enttype') || '';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Label ID="lblKey" runat="server" />
        <asp:Label ID="lblKeys" runat="server" />
        <button type="button" onclick="ajaxRequest('Show')">Add</button>
        <button type="button" onclick="ajaxRequest('Delete')">Delete</button>
        <button type="button" onclick="ajaxRequest('BindData')">Refresh</button>
        <telerik:RadSplitter ID="RadSplitter2" runat="server">
            <telerik:RadPane ID="RadPane1" runat="server">
                <telerik:RadTreeView ID="RadTreeEntitlement" runat="server" OnClientNodeClicked="NodeClicked"
                    OnNodeExpand="RadTreeEntitlement_NodeExpand1" OnNodeCollapse="RadTreeEntitlement_NodeCollapse1" />
                <telerik:RadTreeViewContextMenu ID="rmNode1" runat="server" />
            </telerik:RadPane>
        </telerik:RadSplitter>
        <asp:HiddenField ID="hidParent" runat="server" />
        <asp:HiddenField ID="hdnMenuStatus" runat="server" />
        <asp:HiddenField ID="hidItemIDs" runat="server" />
        <asp:HiddenField ID="hdnRetval" runat="server" />
        <asp:HiddenField ID="hdnNodeClick" runat="server" />
        <asp:HiddenField ID="hidAlert" runat="server" />
        <asp:HiddenField ID="hdnNodeAttr" runat="server" />
    </form>
</body>
</html>
