<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Logout.aspx.cs" Inherits="TELRELOR.Admin.SecurePages.Logout" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Logged off</title></head>
<body>
    <form id="form1" runat="server">
        <p>You have been logged off. <a href="../Login.aspx">Sign in again</a></p>
        <asp:HiddenField ID="hidULB" runat="server" />
        <asp:HiddenField ID="hidSName" runat="server" />
    </form>
</body>
</html>
