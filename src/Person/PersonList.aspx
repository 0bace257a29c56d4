<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PersonList.aspx.cs" Inherits="TELRELOR.Admin.Person.PersonList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Consultants</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblMessage" runat="server" />
        <div id="dvPersons"></div>
    </form>
    <script>
        TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetConsultantList', Params: {} } }, 'dvPersons');
    </script>
</body>
</html>
