<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DNSeriesList.aspx.cs" Inherits="TELRELOR.Admin.DNTemplate.DNSeriesList" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Document Number Series</title>
    <script src="../Scripts/common.js"></script>
    <script src="../TreeGrid/TreeGrid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="UserListDialog" runat="server" />
        </telerik:RadWindowManager>
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server">
            <script>
                // A field clicked in the list becomes a new attribute row of the format.
                function AddAttribute(li) {
                    var g = Grids['divSeries'], b = g && g.doc ? g.doc.getElementsByTagName('B')[0] : null;
                    if (!b) return;
                    var text = li.querySelector('span').textContent, row = g.doc.createElement('I');
                    var values = { ID: '', PRFX: '', ATTR: text, SFX: '', SPTR: '', DISP: '1', ORDR: b.getElementsByTagName('I').length + 1,
                        NSRS: '0', ATTRID: li.getAttribute('data-value'), ABBR: '', DEL: '0' };
                    for (var k in values) row.setAttribute(k, values[k]);
                    b.appendChild(row);
                    g.render();
                    document.getElementById('lblSelectedAttributes').textContent += ' ' + text;
                }
                // After a save: the list page shows the format again.
                function clkClose() {
                    var o = window.opener;
                    if (o && o.RefreshAfterSave) o.RefreshAfterSave(document.getElementById('hidDocId').value);
                    window.close();
                }
                // The service flags every stored row DEL="1": a row is deleted only when the user ticks its Delete box.
                Grids.OnLoaded = function (g) {
                    var rows = g.doc.getElementsByTagName('I');
                    for (var i = 0; i < rows.length; i++) rows[i].setAttribute('DEL', '0');
                    g.render();
                };
                window.onload = function () {
                    TreeGrid({ Data: { Url: '../DataService/CommonService.asmx/GetDocumentSeriesList',
                        Params: { DocNmConfigID: function () { return document.getElementById('hidDocNmConfigID').value; } } },
                        Upload: { Field: 'hdnGridXML' },
                        Cols: [{ Name: 'ATTR', Caption: 'Attribute' }, { Name: 'PRFX', Caption: 'Prefix', CanEdit: 1 }, { Name: 'ABBR', Caption: 'Abbreviation', CanEdit: 1 },
                            { Name: 'SFX', Caption: 'Suffix', CanEdit: 1 }, { Name: 'SPTR', Caption: 'Separator', CanEdit: 1 }, { Name: 'ORDR', Caption: 'Order', CanEdit: 1 },
                            { Name: 'DISP', Caption: 'Display', Type: 'Bool', CanEdit: 1 }, { Name: 'NSRS', Caption: 'New Series', Type: 'Bool', CanEdit: 1 },
                            { Name: 'DEL', Caption: 'Delete', Type: 'Bool', CanEdit: 1 }] }, 'divSeries');
                };
            </script>
        </telerik:RadCodeBlock>
        <h3 id="lblDocName" runat="server"></h3>
        <div>Separator <telerik:RadTextBox ID="radSeparator" runat="server" MaxLength="1" /></div>
        <div>Start With <telerik:RadNumericTextBox ID="radStartWith" runat="server" /></div>
        <div>Digits <telerik:RadTextBox ID="radDigits" runat="server" /></div>
        <div>Status
            <select id="cboStatus" runat="server">
                <option value="1">Draft</option>
                <option value="2">Published</option>
                <option value="3">Active</option>
                <option value="4">DeActived</option>
                <option value="5">Copied</option>
            </select>
        </div>
        <div>Calendar Year
            <select id="ddlCalYearFormat" runat="server">
                <option value="0">None</option>
                <option value="1">YYYY</option>
                <option value="2">YY</option>
            </select>
        </div>
        <div>Financial Year
            <select id="ddlFinYearFormat" runat="server">
                <option value="0">None</option>
                <option value="1">YYYY-YY</option>
                <option value="2">YY-YY</option>
            </select>
        </div>
        <telerik:RadTreeView ID="rtvConfigList" runat="server" OnClientNodeClicked="AddAttribute" />
        <div>Added: <span id="lblSelectedAttributes" runat="server"></span></div>
        <div id="divSeries"></div>
        <div id="divLoading" runat="server"></div>
        <button id="btnSave" runat="server" type="button" onclick="ajaxRequest('Save')">Save</button>
        <button id="btnDelete" runat="server" type="button" onclick="ajaxRequest('Delete')">Delete</button>
        <telerik:RadTextBox ID="hidText" runat="server" style="display:none" />
        <input type="hidden" id="hdnGridXML" runat="server" />
        <input type="hidden" id="hdnSelectedIds" runat="server" />
        <asp:HiddenField ID="hdnKPStatus" runat="server" />
        <input type="hidden" id="hidDocId" runat="server" />
        <input type="hidden" id="hidDocNmConfigID" runat="server" />
    </form>
</body>
</html>
