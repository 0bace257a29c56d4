<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CpyFormat.aspx.cs" Inherits="TELRELOR.Admin.DNTemplate.CpyFormat" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Copy Number Format</title>
    <script src="../Scripts/common.js"></script>
    <script>
        // After the copy: the list page shows the format again.
        function clkClose() {
            var o = window.opener;
            if (o && o.RefreshAfterSave) o.RefreshAfterSave(document.getElementById('hidDocId').value);
            window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="UserListDialog" runat="server" />
        </telerik:RadWindowManager>
        <div>Company <asp:DropDownList ID="cboDocument" runat="server" onchange="ajaxRequest('getSeries')" /></div>
        <div>Number Format <asp:Label ID="LblFormat" runat="server" /></div>
        <button id="btnCopy" runat="server" type="button" onclick="ajaxRequest('Copy')">Copy</button>
        <input type="hidden" id="hidDocId" runat="server" />
    </form>
</body>
</html>
