<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="audit.aspx.cs" Inherits="TELRELOR.Admin.SecurePages.audit" %>
<!DOCTYPE html>
<html>
<head><title>Audit</title></head>
<body><form id="form1" runat="server"><p>Audit</p></form></body>
</html>
