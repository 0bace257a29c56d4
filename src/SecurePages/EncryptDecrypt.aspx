<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EncryptDecrypt.aspx.cs" Inherits="TELRELOR.Admin.SecurePages.EncryptDecrypt" %>
<!DOCTYPE html>
<html>
<head><title>Encrypt / Decrypt</title></head>
<body>
    <form id="form1" runat="server">
        <div>Text <input type="text" id="txtString" runat="server" /></div>
        <div>Result <input type="text" id="txtAns" runat="server" /></div>
        <button id="btnEncrypt" runat="server" onserverclick="btnEncrypt_Click">Encrypt</button>
        <button id="btnDecrypt" runat="server" onserverclick="btnDecrypt_Click">Decrypt</button>
    </form>
</body>
</html>
