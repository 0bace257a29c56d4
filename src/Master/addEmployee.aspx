<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addEmployee.aspx.cs" Inherits="TELRELOR.Admin.Master.addEmployee" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.Web.UI" TagPrefix="telerik" %>
<!DOCTYPE html>
<html>
<head>
    <title>Employee</title>
    <script src="../lib/md5.min.js"></script>
    <script src="../Scripts/common.js"></script>
    <script>
        // Puts the MD5 hex of the passwords into the hidden fields and saves.
        function clkSave(rno) {
            var p = document.getElementById('txtPassword'), c = document.getElementById('txtCnfPassword');
            if (document.getElementById('hidPersonID').value == '' && p.value == '') {
                radalert('Please enter the password.', 330, 100, 'Message', null, null);
                return false;
            }
            document.getElementById('hidPassword').value = p.value == '' ? '' : md5(p.value);
            document.getElementById('hidCnfPassword').value = c.value == '' ? '' : md5(c.value);
            p.value = '';
            c.value = '';
            ajaxRequest('SaveAll');
            return false;
        }

        // The answer of a save; back to the list when it was saved.
        function Refresh(msg, saved) {
            radalert(msg, 330, 100, 'Message', saved == 'true' ? function () { window.location.href = 'EmployeeList.aspx'; } : null, null);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <asp:HiddenField ID="hidPersonID" runat="server" />
        <div>Title <asp:DropDownList ID="cboTitle" runat="server" /></div>
        <div>First name <input type="text" id="txtFirstName" runat="server" /></div>
        <div>Middle name <input type="text" id="txtMiddleName" runat="server" /></div>
        <div>Last name <input type="text" id="txtLastName" runat="server" /></div>
        <div>Short name <input type="text" id="txtSName" runat="server" /></div>
        <div>Department <select id="cboParentDepartment" runat="server" onchange="ajaxRequest('cboParentDepartment')"></select></div>
        <div>Designation <select id="cboParentDesignation" runat="server" onchange="ajaxRequest('cboParentDesignation')"></select></div>
        <div>Office <select id="cboOfficeLocation" runat="server" onchange="ajaxRequest('cboOfficeLocation')"></select></div>
        <div>Post <select id="cboPost" runat="server"></select></div>
        <div>Role <select id="cboConsole" runat="server"></select></div>
        <div>Address <input type="text" id="txtAddress1" runat="server" /> <input type="text" id="txtAddress2" runat="server" /></div>
        <div>City <input type="text" id="txtCity" runat="server" /></div>
        <div>Zip <input type="text" id="txtZip" runat="server" /></div>
        <div>Mobile <input type="text" id="txtMobNo" runat="server" /></div>
        <div>E-mail <input type="text" id="txtEmail" runat="server" /></div>
        <div>Login name <span id="lblLoginNm" runat="server"></span> <input type="text" id="txtUserID" runat="server" /></div>
        <div id="divPass" runat="server">
            Password <input type="password" id="txtPassword" runat="server" />
            Confirm password <input type="password" id="txtCnfPassword" runat="server" />
        </div>
        <asp:HiddenField ID="hidPassword" runat="server" />
        <asp:HiddenField ID="hidCnfPassword" runat="server" />
        <button type="button" id="SaveLoginInfo" runat="server">Save</button>
        <button type="button" id="btnBack" runat="server" onclick="window.location.href='EmployeeList.aspx'">Back</button>
        <telerik:RadAjaxManager ID="TelerikAjaxManager1" runat="server" OnAjaxRequest="TelerikAjaxManager1_ajaxRequest" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
    </form>
</body>
</html>
