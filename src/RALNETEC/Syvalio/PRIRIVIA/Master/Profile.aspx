<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="RALNETEC.Syvalio.PRIRIVIA.Master.Profile" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>Profile</title>
</head>
<body>
    <form id="defaultForm" runat="server">
        <div>Title
            <select id="cboTitle" runat="server">
                <option value="1">Mr.</option>
                <option value="2">Mrs.</option>
                <option value="3">Ms.</option>
                <option value="4">Miss</option>
            </select>
        </div>
        <div>First name <input type="text" id="txtFirstName" runat="server" /></div>
        <div>Middle name <input type="text" id="txtMiddleName" runat="server" /></div>
        <div>Last name <input type="text" id="txtLastName" runat="server" /></div>
        <div>User name <span id="lblUsername" runat="server"></span></div>
        <div>E-mail <input type="text" id="txtEmailId" runat="server" /></div>
        <div>Mobile <input type="text" id="txtMobile" runat="server" /></div>
        <div>Phone <input type="text" id="txtHomePhone" runat="server" /></div>
        <div>Fax <input type="text" id="txtFax" runat="server" /></div>
        <div>Address <input type="text" id="txtLine1" runat="server" /> <input type="text" id="txtLine2" runat="server" /></div>
        <div>State <select id="cboState" runat="server"></select></div>
        <div>Country <select id="cboCountry" runat="server"></select></div>
        <div>City <select id="cboCity" runat="server"></select></div>
        <div>Zip <input type="text" id="txtZip" runat="server" /></div>
        <button type="button" onclick="ajaxRequest('Save')">Save</button>
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
    </form>
</body>
</html>
