<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LeftMenu.aspx.cs" Inherits="TELRELOR.Admin.Master.LeftMenu" %>
<!DOCTYPE html>
<html>
<head>
    <title>Menu</title>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <div id="MainUL" runat="server"><ul id="ulSidemenu" runat="server"></ul></div>
</body>
</html>
