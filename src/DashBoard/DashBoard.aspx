<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DashBoard.aspx.cs" Inherits="TELRELOR.Admin.DashBoard.DashBoard" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Dashboard</title>
</head>
<body>
    <form runat="server">
        <asp:HiddenField ID="hidtargetPostID" runat="server" />
        <iframe id="Iframe1" runat="server" style="width:100%;height:600px"></iframe>
    </form>
    <script>
        document.getElementById('Iframe1').src = 'DashBoardContent.aspx?postID=' + encodeURIComponent(document.getElementById('hidtargetPostID').value);
    </script>
</body>
</html>
