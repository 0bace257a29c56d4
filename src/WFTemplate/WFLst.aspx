<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WFLst.aspx.cs" Inherits="TELRELOR.Admin.WFTemplate.WFLst" %>
<!DOCTYPE html>
<html>
<head>
    <title>Work Flows</title>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        // The workflows (GetWorkFlowList); a click on a row opens its definition.
        function LoadWorkFlows() {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetWorkFlowList', Params: {} },
                Cols: [{ Name: 'MOD', Caption: 'Module' }, { Name: 'PRC', Caption: 'Process' }, { Name: 'CDATE', Caption: 'Created On' }] }, 'gridWorkFlows');
        }
        Grids.OnClick = function (grid, row, col) {
            window.location.href = 'WFConditions.aspx?iWorkFlowId=' + row.getAttribute('ID');
        };
        document.addEventListener('DOMContentLoaded', LoadWorkFlows);
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <button type="button" id="btnSave" runat="server" onclick="window.location.href='WFConditions.aspx';">Add New</button>
        <div id="gridWorkFlows"></div>
        <asp:HiddenField ID="hidStatus" runat="server" />
    </form>
</body>
</html>
