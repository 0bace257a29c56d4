<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="consultantRegi.aspx.cs" Inherits="TELRELOR.Admin.Person.consultantRegi" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head>
    <title>Consultant Registration</title>
    <script>
        // The answer of a save.
        function Refresh(msg) {
            radalert(msg, 330, 100, 'Message', null, null);
        }
    </script>
</head>
<body>
    <form id="consultForm" runat="server">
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
        <div>Qualification <input type="text" id="txtQualification" runat="server" /></div>
        <div>Registration No. <input type="text" id="txtRegistrationNo" runat="server" /></div>
        <div>E-mail <input type="text" id="txtEmailId" runat="server" /></div>
        <div>Mobile <input type="text" id="txtMobile" runat="server" /></div>
        <div>Phone <input type="text" id="txtHomePhone" runat="server" /></div>
        <div>Fax <input type="text" id="txtFax" runat="server" /></div>
        <div>Address <input type="text" id="txtAreaAddress" runat="server" /></div>
        <div>Country <select id="cboCountry" runat="server"><option value="India">India</option></select></div>
        <div>State <select id="cboState" runat="server"><option value="Maharashtra">Maharashtra</option><option value="Karnataka">Karnataka</option></select></div>
        <div>City <select id="cboCity" runat="server"><option value="Pune">Pune</option><option value="Mumbai">Mumbai</option><option value="Bengaluru">Bengaluru</option></select></div>
        <div>Zip <input type="text" id="txtZip" runat="server" /></div>
        <div>ID proof
            <select id="IDProofType" runat="server"><option value="Aadhaar">Aadhaar</option><option value="PAN">PAN</option><option value="Passport">Passport</option></select>
            <input type="text" id="txtAadhaarNo" runat="server" />
        </div>
        <div>Security question
            <select id="cboSecureQuestion" runat="server"><option value="1">Your place of birth?</option><option value="2">Your first school?</option></select>
            <input type="text" id="txtSecAnswer" runat="server" />
        </div>
        <div><img id="imgCaptcha" runat="server" src="../Master/captcha.aspx" alt="captcha" />
            <asp:ImageButton ID="imgButton" runat="server" AlternateText="Refresh" OnClick="Button2_Click" />
            <input type="text" id="txtSecCode" runat="server" autocomplete="off" /></div>
        <button type="button" onclick="ajaxRequest('SaveAll')">Register</button>
        <radA:RadAjaxManager ID="RadAjaxManager1" runat="server" OnAjaxRequest="RadAjaxManager1_AjaxRequest" />
    </form>
</body>
</html>
