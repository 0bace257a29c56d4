<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TestDashboardFrm.aspx.cs" Inherits="TELRELOR.Admin.Master.TestDashboardFrm" %>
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
        <div id="dvPie"></div>
        <asp:HiddenField ID="hidSelectedYear" runat="server" />
        <asp:HiddenField ID="hidSelectedDept" runat="server" />
    </form>
    <script>
        function loadCharts() {
            ShowServiceData('../DataService/CommonService.asmx/getBarChartData', { SelectedYear: document.getElementById('hidSelectedYear').value,
                SelectedDept: document.getElementById('hidSelectedDept').value }, 'dvBar');
            ShowServiceData('../DataService/CommonService.asmx/getPieChartData', { prefix: '' }, 'dvPie');
        }
        loadCharts();
    </script>
</body>
</html>
