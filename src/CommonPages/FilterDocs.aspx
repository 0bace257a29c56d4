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
                Cols: [enumCol('DOCNM', 'Documents', 'hdnUseEnums', 'hdnUseEnumKeys', 1), enumCol('CSTP', 'Case Type', 'hidCaseTypeEnums', 'hidCaseTypeEnumsKeys'),
                    enumCol('TYP', 'Type', 'hidTypeEnum', 'hidTypeEnumKeys'), enumCol('SUBTYP', 'Sub Type', 'hdnSubTypeEnum', 'hdnSubTypeEnumKeys'),
                    enumCol('PLTTP', 'Plot Type', 'hidPlotTypeEnums', 'hidPlotTypeEnumsKeys'), enumCol('USE', 'Plot Use', 'hidPlotUseEnums', 'hidPlotUseEnumsKeys'),
                    { Name: 'PAMin', Caption: 'Min Area', CanEdit: 1 }, { Name: 'PAMax', Caption: 'Max Area', CanEdit: 1 },
                    enumCol('DOCTP', 'Document Type', 'hidDocType', 'hidDocTypeKeys')] }, 'dvGrid');
        };
        // A column chosen from the names and keys that the page's code fills in two hidden fields.
        function enumCol(name, caption, names, keys, range) {
            return { Name: name, Caption: caption, Type: 'Enum', CanEdit: 1, Range: range, Enum: document.getElementById(names).value, EnumKeys: document.getElementById(keys).value };
        }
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
