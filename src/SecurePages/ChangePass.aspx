<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePass.aspx.cs" Inherits="TELRELOR.Admin.SecurePages.ChangePass" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Change Password</title>
    <script src="../lib/md5.min.js"></script>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>Old Password <input type="password" id="txtOldPSW" runat="server" /></div>
        <div>New Password <input type="password" id="txtNwPSW" runat="server" /></div>
        <div>Confirm Password <input type="password" id="txtCfPSW" runat="server" /></div>
        <asp:Button ID="btnSub" runat="server" Text="Submit" OnClick="btnSub_Click" />
        <button id="btnClr" runat="server" onserverclick="btnClr_Click">Clear</button>
        <button id="bntlogout" runat="server" visible="false" onserverclick="bntlogout_Click">Logout</button>
        <asp:HiddenField ID="hidOldPsw" runat="server" />
        <asp:HiddenField ID="hidNewPsw" runat="server" />
        <asp:HiddenField ID="hidCfPsw" runat="server" />
    </form>
</body>
</html>
