<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AutoBrowserClosed.aspx.cs" Inherits="TELRELOR.Admin.Master.AutoBrowserClosed" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Closed</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
