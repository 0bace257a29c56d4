<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TestDashboard.aspx.cs" Inherits="TELRELOR.Admin.Master.TestDashboard" %>
<!DOCTYPE html>
<html>
<head>
    <title>Dashboard</title>
</head>
<body>
    <iframe id="Iframe1" runat="server" src="TestDashboardFrm.aspx" style="width:100%;height:600px"></iframe>
</body>
</html>
