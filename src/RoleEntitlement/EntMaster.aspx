<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EntMaster.aspx.cs" Inherits="TELRELOR.Admin.RoleEntitlement.EntMaster" %>
<!DOCTYPE html>
<html>
<head>
    <title>Entitlement Master</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
