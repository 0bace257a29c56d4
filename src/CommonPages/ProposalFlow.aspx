<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProposalFlow.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.ProposalFlow" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Proposal Flow</title>
    <link rel="stylesheet" href="../lib/bootstrap/css/bootstrap.min.css" />
    <script src="../lib/jquery/jquery.min.js"></script>
    <script src="../lib/bootstrap/js/bootstrap.min.js"></script>
    <script>
        // A step's popover: its I/W and O/W dates (in <label>s, which Bootstrap's sanitizer would drop) over its remarks.
        $(function () { $('[data-toggle="popover"]').popover({ whiteList: $.extend({ label: [] }, $.fn.popover.Constructor.DEFAULTS.whiteList) }); });
        // The +/- images of a submission show or hide its steps.
        function showingData(img, id) {
            document.getElementById('Div' + id).style.display = 'none';
            img.style.display = 'none';
            document.getElementById('Img' + id + 'Plus').style.display = '';
        }
        function hidingData(img, id) {
            document.getElementById('Div' + id).style.display = '';
            img.style.display = 'none';
            document.getElementById('Img' + id + 'Minus').style.display = '';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Literal ID="ltrFlow" runat="server" />
    </form>
</body>
</html>
