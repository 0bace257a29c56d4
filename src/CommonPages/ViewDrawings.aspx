<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewDrawings.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.ViewDrawings" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Drawings</title>
    <link id="skin_color" runat="server" rel="stylesheet" href="" />
    <script>
        function clkDownload(id) {
            document.getElementById('hidAttachment').value = document.getElementById('attchFile' + id).textContent;
            __doPostBack('lnkAttach', '');
        }
        window.onload = function () {
            var m = document.getElementById('hidErrMsg').value;
            if (m != '') alert(m);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <ul><asp:Literal ID="ltrDocuments" runat="server" /></ul>
        <asp:HiddenField ID="hidAttachment" runat="server" />
        <asp:HiddenField ID="hidErrMsg" runat="server" />
        <asp:HiddenField ID="hidDocRemarkIDs" runat="server" />
        <asp:LinkButton ID="lnkAttach" runat="server" OnClick="lnkAttach_Click" Style="display: none" />
    </form>
</body>
</html>
