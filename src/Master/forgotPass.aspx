<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="forgotPass.aspx.cs" Inherits="TELRELOR.Admin.Master.forgotPass" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Forgot Password</title>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <div><asp:Label ID="Lblmsssage" runat="server" /></div>
        <div><asp:Label ID="lblUser" runat="server" Text="Forgot Password" /></div>
        <div><span id="lblname" runat="server">Login Name</span> <asp:TextBox ID="txtusername" runat="server" /></div>
        <div><asp:Label ID="lblemail" runat="server" /><span id="Label3" runat="server">Email ID</span> <asp:TextBox ID="txtEmailID" runat="server" /></div>
        <button id="btnSubmit" runat="server" type="button" onclick="ajaxRequest('save');">Submit</button>
        <a href="../Login.aspx">Sign in</a>
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
    </form>
</body>
</html>
