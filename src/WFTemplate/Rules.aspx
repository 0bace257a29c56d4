<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Rules.aspx.cs" Inherits="TELRELOR.Admin.WFTemplate.Rules" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Rule Conditions</title>
    <script>
        // After a save: the workflow page that opened this one shows its rules again.
        function CloseOnReload() {
            var o = window.opener;
            if (o && !o.closed && o.ReloadWorkFlowList) o.ReloadWorkFlowList();
        }
    </script>
</head>
<body>
    <form id="frmFilter" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest1" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server">
            <telerik:RadWindow ID="AddPopupRadWindow" runat="server" />
        </telerik:RadWindowManager>
        <table>
            <tr><td id="tdCondiName" runat="server" colspan="2">Conditions</td></tr>
            <tr>
                <td><asp:Label ID="Label2" runat="server" Text="Qualifier" /></td>
                <td>
                    <asp:DropDownList ID="DrpField" runat="server" />
                    <asp:DropDownList ID="DrpOperator" runat="server">
                        <asp:ListItem Value="=" Text="=" />
                        <asp:ListItem Value=">" Text=">" />
                        <asp:ListItem Value="<" Text="<" />
                        <asp:ListItem Value=">=" Text=">=" />
                        <asp:ListItem Value="<=" Text="<=" />
                        <asp:ListItem Value="<>" Text="<>" />
                    </asp:DropDownList>
                    <telerik:RadNumericTextBox ID="TxtCrit" runat="server" />
                    <button type="button" onclick="ajaxRequest('ClkAddCrit');">Add</button>
                </td>
            </tr>
            <tr>
                <td><asp:Label ID="Label3" runat="server" Text="Condition" /></td>
                <td>
                    <asp:ListBox ID="LstCritAns" runat="server" Rows="6" />
                    <button type="button" onclick="ajaxRequest('ClkRemoveCrit');">Remove</button>
                </td>
            </tr>
        </table>
        <button type="button" id="btnAddCondition" runat="server" onclick="ajaxRequest('clkAddCondition');">Save Condition</button>
        <asp:HiddenField ID="hdnKPStatus" runat="server" />
        <asp:HiddenField ID="hidRuleId" runat="server" />
        <asp:HiddenField ID="hidStepNo" runat="server" />
        <asp:HiddenField ID="hfConditions" runat="server" />
    </form>
</body>
</html>
