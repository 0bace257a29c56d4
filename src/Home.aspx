<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="TELRELOR.Admin.Home" %>
<!DOCTYPE html>
<html>
<head>
    <title>Home</title>
    <script src="Scripts/common.js"></script>
</head>
<body onpagehide="navigator.sendBeacon('Master/AutoBrowserClosed.aspx')">
    <form id="Form1" runat="server">
        <img id="imgOrgHeader" runat="server" alt="" />
        <div><asp:Label ID="lblName" runat="server" /> | <asp:Label ID="lblDesign" runat="server" /> | <asp:Label ID="lblDept" runat="server" /></div>
        <ul>
            <li id="idLichangepass" runat="server"><a style="cursor:pointer" title="SecurePages/ChangePass.aspx" onclick="clkURL(this)">Change Password</a></li>
            <li><a href="SecurePages/Logout.aspx">Logout</a></li>
        </ul>
        <ul id="MainUL" runat="server"></ul>
        <iframe id="ifrmListing" runat="server" name="ifrmListing" style="width:100%;height:600px"></iframe>
        <asp:HiddenField ID="hidSelectedLeftID" runat="server" />
        <input type="hidden" id="hidULB" runat="server" />
        <input type="hidden" id="hidSName" runat="server" />
    </form>
</body>
</html>
