<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="postOffice.aspx.cs" Inherits="TELRELOR.Admin.Master.postOffice" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Posts</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="UserListDialog" runat="server" />
        </telerik:RadWindowManager>
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
        <script>
            function byId(id) { return document.getElementById(id); }

            // Saves the rows that have a post name; DEPT and OFC (ids separated by ';') are needed.
            function SaveAll() {
                var g = Grids['divPosts'];
                if (!g || !g.doc) return;
                var doc = new DOMParser().parseFromString(g.getXML(), 'text/xml'), rows = doc.getElementsByTagName('I');
                for (var i = rows.length - 1; i >= 0; i--) {
                    if (!(rows[i].getAttribute('PNAME') || '').replace(/\s/g, '')) rows[i].parentNode.removeChild(rows[i]);
                    else if (!rows[i].getAttribute('DEPT') || !rows[i].getAttribute('OFC')) { clkMessage('Enter the departments and offices of each post.'); return; }
                }
                var xml = new XMLSerializer().serializeToString(doc);
                byId('hdnGridXML').value = xml.replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;');
                ajaxRequest('SaveAll');
            }

            function clkMessage(msg) {
                radalert(msg, 330, 100, 'Message', null, null);
            }

            function RefreshList() {
                if (Grids['divPosts']) Grids['divPosts'].reload();
            }

            // Click the ID of a post to delete it; Map Location: the wards of the post.
            Grids.OnClick = function (grid, row, col) {
                var id = row.getAttribute('ID');
                if (!(Number(id) > 0)) return;
                if (col === 'ADWRD') { window.open('WardMapping.aspx?iPostId=' + id + '&iDesgID=' + byId('cboDesignation').value + '&iDeptId=' + byId('hidDeptID').value); return; }
                if (col === 'ID' && confirm('Delete this post?')) { byId('hidIDToDel').value = id; ajaxRequest('Delete'); }
            };

            document.addEventListener('DOMContentLoaded', function () {
                TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getPostOfficeGrid',
                        Params: { sOfficeID: function () { return byId('cboOffice').value; }, sDesignationID: function () { return byId('cboDesignation').value; },
                            sDeptID: function () { return byId('hidDeptID').value; } } },
                    Cols: [{ Name: 'ID', Caption: 'ID (click to delete)' }, { Name: 'PNAME', Caption: 'Post Name', CanEdit: 1 }, { Name: 'SNAME', Caption: 'Short Name', CanEdit: 1 },
                        { Name: 'ENAME', Caption: 'Employee' },
                        { Name: 'DEPT', Caption: 'Departments', Type: 'Enum', Range: 1, CanEdit: 1, Enum: byId('hdnUseEnums').value, EnumKeys: byId('hdnUseEnumKeys').value },
                        { Name: 'OFC', Caption: 'Offices', Type: 'Enum', Range: 1, CanEdit: 1, Enum: byId('hdnUseOfficeEnums').value, EnumKeys: byId('hdnUseOfficeEnumKeys').value },
                        { Name: 'ADWRD', Caption: '' }] }, 'divPosts');
            });
        </script>
        </telerik:RadCodeBlock>
        <span id="lblError" runat="server"></span>
        <div>Office Category <select id="cboOfficeCategory" runat="server" onchange="ajaxRequest('cboOfficeCategory')"></select></div>
        <div>Office <select id="cboOffice" runat="server" onchange="ajaxRequest('cboOffice')"></select></div>
        <div>Designation <select id="cboDesignation" runat="server" onchange="RefreshList()"></select></div>
        <button type="button" onclick="SaveAll()">Save</button>
        <asp:HiddenField ID="hdnGridXML" runat="server" />
        <asp:HiddenField ID="hdnUseEnums" runat="server" />
        <asp:HiddenField ID="hdnUseEnumKeys" runat="server" />
        <asp:HiddenField ID="hdnUseOfficeEnums" runat="server" />
        <asp:HiddenField ID="hdnUseOfficeEnumKeys" runat="server" />
        <asp:HiddenField ID="hidIDToDel" runat="server" />
        <asp:HiddenField ID="hidDeptID" runat="server" />
        <div id="divPosts"></div>
    </form>
</body>
</html>
