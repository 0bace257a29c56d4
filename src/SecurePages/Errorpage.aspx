<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Errorpage.aspx.cs" Inherits="TELRELOR.Admin.SecurePages.Errorpage" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body><form id="form1" runat="server"><p>An error has occurred. <a href="../Login.aspx">Sign in again</a></p></form></body>
</html>
