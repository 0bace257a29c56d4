<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="flowPage.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.flowPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Flow</title>
    <script>
        // "Show" of a submission opens its cards (divSubmission<n>).
        document.addEventListener('click', function (e) {
            var a = e.target;
            if (a.id && a.id.indexOf('Submission') == 0) {
                var d = document.getElementById('div' + a.id), open = d.style.display == 'none';
                d.style.display = open ? '' : 'none';
                a.innerHTML = open ? 'Hide' : 'Show';
            }
        });
        window.onload = function () { document.getElementById('hfWidthScreen').value = screen.width; };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        Total time: <asp:Label ID="lblTotalTime" runat="server" />
        <asp:Literal ID="litHTML" runat="server" />
        <asp:HiddenField ID="hfWidthScreen" runat="server" />
    </form>
</body>
</html>
