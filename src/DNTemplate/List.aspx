<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="TELRELOR.Admin.DNTemplate.DNList" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Document Number</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        var iDocId = 0;
        // The formats of the chosen document, one row per document type.
        function ReloadDocumentNumberList(id, status) {
            iDocId = id;
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetDocumentNumberList', Params: { lsDoc: id } },
                Cols: [{ Name: 'DT', Caption: 'Document Type' }, { Name: 'NUMF', Caption: 'Number Format' }, { Name: 'ATTR', Caption: 'Series' },
                    { Name: 'CNT', Caption: 'Count' }, { Name: 'STS', Caption: 'Status' }, { Name: 'CPY', Caption: '' }] }, 'divDocNumbers');
        }
        function val(id, v) { document.getElementById(id).value = v; }
        // A format opens its series page, "Copy" the copy page; the status publishes a draft or takes it back to draft.
        Grids.OnClick = function (grid, row, col) {
            var q = '?DocID=' + iDocId + '&DocTypeName=' + encodeURIComponent(row.getAttribute('DT')) + '&iDocTypeId=' + row.getAttribute('DTID') + '&ID=' + row.getAttribute('ID');
            if (col == 'NUMF') window.open('DNSeriesList.aspx' + q, 'DNSeries');
            else if (col == 'CPY' && row.getAttribute('CPY') == 'Copy') window.open('CpyFormat.aspx' + q, 'DNCopy');
            else if (col == 'STS' && row.getAttribute('ID') != '0') {
                val('HidID', row.getAttribute('ID'));
                val('hidStatus', row.getAttribute('DOCSTS') || '1');
                val('hidDocTypeId', row.getAttribute('DTID'));
                ajaxRequest('UpdateDocStatus');
            }
        };
        // Called by the series and copy pages after a save with "<format id>,<document id>".
        function RefreshAfterSave(ids) {
            val('txthid', ids);
            ajaxRequest('ShowOnUpdate');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager2" runat="server" OnAjaxRequest="RadAjaxManager2_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div id="divLoading" runat="server"></div>
        <telerik:RadTreeView ID="RadTreeACL" runat="server" OnNodeClick="RadTreeACL_NodeClick" />
        <div id="divDocNumbers"></div>
        <asp:HiddenField ID="txthid" runat="server" />
        <asp:HiddenField ID="HidID" runat="server" />
        <asp:HiddenField ID="hidStatus" runat="server" />
        <asp:HiddenField ID="hidDocTypeId" runat="server" />
        <asp:HiddenField ID="hidDocName" runat="server" />
        <asp:HiddenField ID="hidDocStatus" runat="server" />
        <asp:HiddenField ID="hidParent" runat="server" />
    </form>
</body>
</html>
