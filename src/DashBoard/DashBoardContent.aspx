<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DashBoardContent.aspx.cs" Inherits="TELRELOR.Admin.DashBoard.DashBoardContent" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Dashboard</title>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <div>Year <input type="text" id="txtYear" onchange="document.getElementById('hidSelectedYear').value = this.value; loadCharts();" /></div>
        <div id="dvBar"></div>
        <asp:HiddenField ID="hidSelectedYear" runat="server" />
        <asp:HiddenField ID="hidSelectedDept" runat="server" />
        <asp:HiddenField ID="hidtargetPostID" runat="server" />
    </form>
    <script>
        function loadCharts() {
            ShowServiceData('../DataService/CommonService.asmx/getBarChartData', { SelectedYear: document.getElementById('hidSelectedYear').value,
                SelectedDept: document.getElementById('hidSelectedDept').value }, 'dvBar');
        }
        loadCharts();
    </script>
</body>
</html>
