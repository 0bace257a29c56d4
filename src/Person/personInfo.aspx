<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="personInfo.aspx.cs" Inherits="TELRELOR.Admin.Person.personInfo" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>My Profile</title>
    <script src="../Scripts/common.js"></script>
    <script>
        var editPairs = [['lblEmail', 'txtEmailId'], ['lblMobile', 'txtMobile'], ['lblPhone', 'txtHomePhone'], ['lblFax', 'txtFax'],
            ['lblAreaAddress', 'txtAreaAddress'], ['lblCity1', 'txtCity1'], ['lblState', 'txtState'], ['lblCountry1', 'txtCountry1'], ['lblZip', 'txtZip']];

        // Edit: the boxes take the shown values, in their stored form (the address shows its '$' as a line break).
        function clkEdit() {
            for (var i = 0; i < editPairs.length; i++)
                document.getElementById(editPairs[i][1]).value = document.getElementById(editPairs[i][0]).textContent.trim().split('\n').join('$');
            document.getElementById('hidIsEdit').value = '1';
            document.getElementById('divEdit').style.display = '';
        }

        function clkSave() {
            ajaxRequest('Save');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div><span id="lblInitials" runat="server"></span> <span id="lblFirstname" runat="server"></span></div>
        <div>Department <span id="lblDepartment" runat="server"></span></div>
        <div>Designation <span id="lblDesignation" runat="server"></span></div>
        <div>Registration No. <span id="lblRegistration" runat="server"></span></div>
        <div>Qualification <span id="lblQualification" runat="server"></span></div>
        <div>E-mail <span id="lblEmail" runat="server"></span></div>
        <div>Mobile <span id="lblMobile" runat="server"></span></div>
        <div>Phone <span id="lblPhone" runat="server"></span></div>
        <div>Fax <span id="lblFax" runat="server"></span></div>
        <div>Address <span id="lblAreaAddress" runat="server" style="white-space:pre-line"></span></div>
        <div>City <span id="lblCity1" runat="server"></span></div>
        <div>State <span id="lblState" runat="server"></span></div>
        <div>Country <span id="lblCountry1" runat="server"></span></div>
        <div>Zip <span id="lblZip" runat="server"></span></div>
        <button type="button" onclick="clkEdit()">Edit</button>
        <div id="divEdit" style="display:none">
            <div>E-mail <input type="text" id="txtEmailId" runat="server" /></div>
            <div>Mobile <input type="text" id="txtMobile" runat="server" /></div>
            <div>Phone <input type="text" id="txtHomePhone" runat="server" /></div>
            <div>Fax <input type="text" id="txtFax" runat="server" /></div>
            <div>Address <input type="text" id="txtAreaAddress" runat="server" /></div>
            <div>City <input type="text" id="txtCity1" runat="server" /></div>
            <div>State <input type="text" id="txtState" runat="server" /></div>
            <div>Country <input type="text" id="txtCountry1" runat="server" /></div>
            <div>Zip <input type="text" id="txtZip" runat="server" /></div>
            <button type="button" onclick="clkSave()">Save</button>
        </div>
        <asp:HiddenField ID="hidIsEdit" runat="server" />
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
    </form>
</body>
</html>
