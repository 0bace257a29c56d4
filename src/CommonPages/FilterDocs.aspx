<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FilterDocs.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.FilterDocs" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>Document Rules</title>
    <script src="../TreeGrid/TreeGrid.js"></script>
    <script>
        var grid;
        window.onload = function () {
            grid = TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/getFilterDocuments', Params: { sProposalID: function () { return document.getElementById('hidProposalID').value; } } },
                Upload: { Field: 'hdnGridXML' },
                Cols: [{ Name: 'DOCNM', Caption: 'Documents (ids, ;)', CanEdit: 1 }, { Name: 'CSTP', Caption: 'Case Type', CanEdit: 1 },
                    { Name: 'TYP', Caption: 'Type', CanEdit: 1 }, { Name: 'SUBTYP', Caption: 'Sub Type', CanEdit: 1 },
                    { Name: 'USE', Caption: 'Plot Use', CanEdit: 1 }, { Name: 'PAMin', Caption: 'Min Area', CanEdit: 1 },
                    { Name: 'PAMax', Caption: 'Max Area', CanEdit: 1 }, { Name: 'DOCTP', Caption: 'Mandatory (1/0)', CanEdit: 1 }] }, 'dvGrid');
        };
        function clkSave() {
            document.getElementById('hdnGridXML').value = grid.getXML().replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;');
            ajaxRequest('saveDocInfo');
        }
        function clkMessage(msg) { alert(msg); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <div id="dvGrid"></div>
        <input type="button" value="Save" onclick="clkSave();" />
        <asp:HiddenField ID="hidProposalID" runat="server" />
        <asp:HiddenField ID="hdnUseEnums" runat="server" />
        <asp:HiddenField ID="hdnUseEnumKeys" runat="server" />
        <asp:HiddenField ID="hidCaseTypeEnums" runat="server" />
        <asp:HiddenField ID="hidCaseTypeEnumsKeys" runat="server" />
        <asp:HiddenField ID="hidPlotTypeEnums" runat="server" />
        <asp:HiddenField ID="hidPlotTypeEnumsKeys" runat="server" />
        <asp:HiddenField ID="hidPlotUseEnums" runat="server" />
        <asp:HiddenField ID="hidPlotUseEnumsKeys" runat="server" />
        <asp:HiddenField ID="hidTypeEnum" runat="server" />
        <asp:HiddenField ID="hidTypeEnumKeys" runat="server" />
        <asp:HiddenField ID="hdnSubTypeEnum" runat="server" />
        <asp:HiddenField ID="hdnSubTypeEnumKeys" runat="server" />
        <asp:HiddenField ID="hidDocType" runat="server" />
        <asp:HiddenField ID="hidDocTypeKeys" runat="server" />
        <asp:HiddenField ID="hdnMinArea" runat="server" />
        <asp:HiddenField ID="hdnMaxArea" runat="server" />
        <asp:HiddenField ID="hdnGridXML" runat="server" />
    </form>
</body>
</html>
