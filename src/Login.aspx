<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="TELRELOR.Admin.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sign in</title>
    <script src="lib/md5.min.js"></script>
    <script src="Scripts/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>Login name <input type="text" id="txtLoginNm" runat="server" /></div>
        <div>Password <input type="password" id="txtPassword" /></div>
        <div><img src="Master/captcha.aspx" alt="captcha" /> <input type="text" id="txtCaptcha" runat="server" autocomplete="off" /></div>
        <asp:HiddenField ID="hidPassword" runat="server" />
        <asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click"
            OnClientClick="document.getElementById('hidPassword').value = md5(document.getElementById('txtPassword').value); document.getElementById('txtPassword').value = '';" />
        <asp:Label ID="lblMsg" runat="server" />
        <a href="Master/forgotPass.aspx">Forgot password?</a>
    </form>
</body>
</html>
