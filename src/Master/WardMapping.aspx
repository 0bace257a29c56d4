<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WardMapping.aspx.cs" Inherits="TELRELOR.Admin.Master.WardMapping" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Ward Mapping</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }

        document.addEventListener('DOMContentLoaded', function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/LoadWardList',
                    Params: { iOrgId: function () { return byId('hidOrgId').value; }, iPostID: function () { return byId('hidPostID').value; },
                        iDeptId: function () { return byId('hidDeptID').value; }, plDesignId: function () { return byId('hidDesigId').value; } } },
                Upload: { Field: 'hdnWrdData' },
                Cols: [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'WDLST', Caption: 'Ward' }] }, 'divWards');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <span id="lblError" runat="server"></span>
        <button type="button" id="btnSave" runat="server" onclick="byId('saveWard').click()">Save</button>
        <asp:LinkButton ID="saveWard" runat="server" OnClick="saveWardList" Text="" />
        <asp:HiddenField ID="hidDeptID" runat="server" />
        <asp:HiddenField ID="hidWardType" runat="server" />
        <asp:HiddenField ID="hidPostID" runat="server" />
        <asp:HiddenField ID="hidOrgId" runat="server" />
        <asp:HiddenField ID="hdnWrdData" runat="server" />
        <asp:HiddenField ID="hidDesigId" runat="server" />
        <div id="divWards"></div>
    </form>
</body>
</html>
