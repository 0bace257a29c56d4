<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EmployeeList.aspx.cs" Inherits="TELRELOR.Admin.Master.EmployeeList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employees</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <a href="addEmployee.aspx">Add Employee</a>
        <div id="dvEmployees"></div>
    </form>
    <script>
        // View opens the employee; sDesignID "" lists every designation.
        Grids.OnClick = function (grid, row, col) {
            if (col === 'View') window.location.href = 'addEmployee.aspx?sPersonID=' + row.getAttribute('ID');
        };
        TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getEmployeeList', Params: { sDesignID: '' } } }, 'dvEmployees');
    </script>
</body>
</html>
