<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Documents.aspx.cs" Inherits="TELRELOR.Admin.Master.Documents" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Documents</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="dvDocuments"></div>
        <input type="button" value="Save" onclick="ajaxRequest('SaveAll');" />
        <input type="button" value="Attach" onclick="ajaxRequest('Attach');" />
        <asp:HiddenField ID="hdnGridXML" runat="server" />
        <asp:HiddenField ID="hidProposalID" runat="server" />
        <asp:HiddenField ID="hidLinkServiceId" runat="server" />
        <asp:HiddenField ID="hidSelectedLID" runat="server" />
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
    </form>
    <script>
        TreeGrid({
            Data: { Url: '../DataService/CommonService.asmx/DocumentsListService',
                Params: { LinkServiceId: function () { return document.getElementById('hidLinkServiceId').value; },
                          sProposalID: function () { return document.getElementById('hidProposalID').value; } } },
            Upload: { Field: 'hdnGridXML' }
        }, 'dvDocuments');
    </script>
</body>
</html>
