<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserRemarks.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.UserRemarks" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Remarks</title>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        window.onload = function () {
            if (document.getElementById('hidPageHeader').value == '0') document.getElementById('dvHeader').style.display = 'none';
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetUserRemarkDetails', Params: {
                MessageID: function () { return document.getElementById('hidMsgID').value; },
                rdoSelection: function () { return document.querySelector('input[name=rdoSelection]:checked').value; } } },
                Upload: { Field: 'hidUserRemarks' },
                Cols: [{ Name: 'EngineerName', Caption: 'By' }, { Name: 'Designation', Caption: 'Designation' },
                    { Name: 'InwardDate', Caption: 'Date' }, { Name: 'Remark', Caption: 'Remark' }] }, 'dvRemarks');
        };
    </script>
</head>
<body>
    <form id="frmUserRemarks" runat="server">
        <div id="dvHeader">Remarks</div>
        <%-- The remark filter (GetUserRemarkDetails: 0 = every remark, 2 = those sent on from a post, not marked complete). --%>
        <div id="dvFilter"<%= ShowUserRemarkFilter == 0 ? " style=\"display: none\"" : "" %>>
            <input type="radio" name="rdoSelection" value="0" checked="checked" onclick="Grids.dvRemarks.reload();" />All
            <input type="radio" name="rdoSelection" value="2" onclick="Grids.dvRemarks.reload();" />Forwarded
        </div>
        <div id="dvRemarks"></div>
        <asp:HiddenField ID="hidMsgID" runat="server" />
        <asp:HiddenField ID="hidPageHeader" runat="server" />
        <asp:HiddenField ID="hidUserRemarks" runat="server" />
        <asp:HiddenField ID="hidLoadCount" runat="server" />
    </form>
</body>
</html>
