<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PostDetails.aspx.cs" Inherits="TELRELOR.Admin.Master.PostDetails" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>Sanctioned Posts</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function byId(id) { return document.getElementById(id); }

        // The ticked designations with their number of posts are kept, the others dropped.
        function SaveAll() {
            ajaxRequest('SaveAll');
        }

        function clkReset() {
            if (Grids['divPosts']) Grids['divPosts'].reload();
        }

        document.addEventListener('DOMContentLoaded', function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getPostDetails',
                    Params: { sLocationID: function () { return byId('hidLocationID').value; }, sDeptID: function () { return byId('hidCurDeptID').value; } } },
                Upload: { Field: 'hdnGridXML' },
                Cols: [{ Name: 'IsChecked', Caption: 'Select', Type: 'Bool' }, { Name: 'DesignationName', Caption: 'Designation' },
                    { Name: 'NoofPosts', Caption: 'No. of Posts', CanEdit: 1 }] }, 'divPosts');
        });
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <button type="button" onclick="SaveAll()">Save</button>
        <asp:HiddenField ID="hidLocationID" runat="server" />
        <asp:HiddenField ID="hidCurDeptID" runat="server" />
        <asp:HiddenField ID="hdnGridXML" runat="server" />
        <div id="divPosts"></div>
    </form>
</body>
</html>
