<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Attachment.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.Attachment" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Attachment</title>
    <link id="skin_color" runat="server" rel="stylesheet" href="" />
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        function RefreshPage() { window.location.href = window.location.href; }
        // The grid's Download / Remove cells.
        Grids.OnClick = function (grid, row, col) {
            var path = row.getAttribute('Path').replace(/\\/g, '##');
            if (col == 'Download') {
                document.getElementById('hidPath').value = path;
                __doPostBack('lnkDownload', '');
            } else if (col == 'Remove' && confirm('Remove this file?')) {
                document.getElementById('hisRemove').value = path;
                document.getElementById('hidRemoveIndex').value = row.getAttribute('AttachID');
                __doPostBack('lnkRemove', '');
            }
        };
        window.onload = function () {
            TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getAttahments', Params: {
                sRefID: function () { return document.getElementById('hidRefID').value; },
                sRecTypID: function () { return document.getElementById('hidRecTypeID').value; },
                sRecSubTypID: function () { return document.getElementById('hidRecSubTypeID').value; },
                sProposalID: function () { return document.getElementById('hidProposalID').value; } } },
                Upload: { Field: 'hdnGridXML' },
                Cols: [{ Name: 'AttachedFileName', Caption: 'File' }, { Name: 'Download', Caption: '' }, { Name: 'Remove', Caption: '' }] }, 'dvAttachments');
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lblMessage" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <ajaxToolkit:AjaxFileUpload ID="AjaxFileUpload11" runat="server" OnUploadComplete="AjaxFileUploadEvent" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <div id="dvAttachments"></div>
        <asp:LinkButton ID="lnkDownload" runat="server" OnClick="lnkDownload_Click" Style="display: none" />
        <asp:LinkButton ID="lnkRemove" runat="server" OnClick="lnkRemove_Click" Style="display: none" />
        <asp:HiddenField ID="hidPath" runat="server" />
        <asp:HiddenField ID="hidProposalID" runat="server" />
        <asp:HiddenField ID="hidRefID" runat="server" />
        <asp:HiddenField ID="hidRecTypeID" runat="server" />
        <asp:HiddenField ID="hidRecSubTypeID" runat="server" />
        <asp:HiddenField ID="hdnGridXML" runat="server" />
        <asp:HiddenField ID="hisRemove" runat="server" />
        <asp:HiddenField ID="hidRemoveIndex" runat="server" />
        <asp:HiddenField ID="hidisGetFile" runat="server" />
        <asp:HiddenField ID="hdnAttachment" runat="server" />
    </form>
</body>
</html>
