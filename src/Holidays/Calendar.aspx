<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Calendar.aspx.cs" Inherits="TELRELOR.Admin.Holidays.Calendar" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Holidays</title>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager" runat="server" />
        <div id="div1" runat="server">
            <div><asp:Label ID="lblDescription" runat="server" Text="Description" /><asp:Label ID="lblasterisk" runat="server" Text="*" />
                <asp:TextBox ID="txtDescription" runat="server" /></div>
            <div><asp:Label ID="Label1" runat="server" Text="Date" /> <telerik:RadDatePicker ID="RadDtpStartDate" runat="server" /></div>
            <div><asp:Label ID="lblRepeat" runat="server" Text="Repeat" /></div>
            <div id="divscheduler" runat="server"><telerik:RadSchedulerRecurrenceEditor ID="radrec" runat="server" /></div>
            <button id="btnAdd" runat="server" type="button">Add</button>
            <button id="btnSave" runat="server" type="button">Save</button>
            <button id="btnCancel" runat="server" type="button">Cancel</button>
        </div>
        <div id="divLoading" runat="server"></div>
        <telerik:RadWindowManager ID="RadWindowManager2" runat="server">
            <telerik:RadWindow ID="RadWindow1" runat="server" />
        </telerik:RadWindowManager>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="UserListDialog" runat="server" />
            <telerik:RadWindow ID="RadWindow2" runat="server" />
        </telerik:RadWindowManager>
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <asp:HiddenField ID="hdnKPStatus" runat="server" />
        <asp:HiddenField ID="hdnRetValue" runat="server" />
    </form>
</body>
</html>
