<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OfficeLocationMapping.aspx.cs" Inherits="TELRELOR.Admin.Master.OfficeLocationMapping" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Location Mapping</title>
    <script src="../Scripts/common.js"></script>
    <script>
        // The page asks $(...).multiselect(...) for each list; here the lists stay plain multiple-selection lists.
        function $(a) {
            if (typeof a === 'function') document.addEventListener('DOMContentLoaded', a);
            return { multiselect: function () { return this; } };
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest1" />
        <asp:Label ID="IdType" runat="server" Text="Location Mapping" />
        <div><asp:Label ID="lblOfficeName" runat="server" /> : <asp:Label ID="lblName" runat="server" /></div>
        <table id="tblDynamic" runat="server"></table>
        <button type="button" onclick="ajaxRequest('SaveData')">Save</button>
    </form>
</body>
</html>
