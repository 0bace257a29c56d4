<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApplyForNOC.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.ApplyForNOC" %>
<%@ Register Assembly="Telerik.Web.UI" Namespace="Telerik.WebControls" TagPrefix="radA" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Departmental NOC</title>
    <script src="../Scripts/common.js"></script>
    <script>
        // Yes/No of a document: "Yes" shows its Attach button, "No" says it will be applied for.
        function clkRadValue(r, id) {
            document.getElementById('dvAttachbtn' + id).style.display = r.value == 'Yes' ? '' : 'none';
            document.getElementById('lblNoRemark' + id).style.display = r.value == 'Yes' ? 'none' : '';
        }
        function clkAttach(id) {
            window.open('Attachment.aspx?iProposalID=' + document.getElementById('HiProposalID').value + '&iDocID=' + id);
        }
        function checkDocuments(id) {
            window.open('ViewDrawings.aspx?iProposalID=' + document.getElementById('HiProposalID').value + '&iDocid=' + id);
        }
        function checkView(id, type, subType) {
            window.open('ProposalFlow.aspx?MessageId=' + document.getElementById('hidMsgId').value + '&iMsgTypId=' + type + '&iMsgSubTypId=' + subType);
        }
        function clkCertificate(subCategory, nocMsgId) {
            window.open('ViewDrawings.aspx?iMsgID=' + nocMsgId + '&iDocid=' + subCategory);
        }
        function clkClose() {
            if (window.parent && window.parent !== window && window.parent.closePopup) window.parent.closePopup(); else window.close();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <radA:RadAjaxManager ID="RadAjaxManager2" runat="server" OnAjaxRequest="RadAjaxManager2_AjaxRequest" />
        <asp:Label ID="Label1" runat="server" />
        <asp:Literal ID="htmlDocLit" runat="server" />
        <img id="imgSave" runat="server" alt="Save" onclick="ajaxRequest('Save');" />
        <img id="imgSendToNOC" runat="server" alt="Send to NOC" onclick="ajaxRequest('SendToNOC');" />
        <img id="Button2" runat="server" alt="Resubmit" onclick="ajaxRequest('Resubmit');" />
        <asp:Button ID="Button1" runat="server" Text="Submit" OnClick="Button1_Click" />
        <asp:HiddenField ID="hidNOCcaunt" runat="server" />
        <asp:HiddenField ID="hidMsgId" runat="server" />
        <asp:HiddenField ID="HiProposalID" runat="server" />
        <asp:HiddenField ID="hidiSubCategory" runat="server" />
        <asp:HiddenField ID="hidAuthorityId" runat="server" />
        <asp:HiddenField ID="hidiVal" runat="server" />
        <asp:HiddenField ID="hidStatus" runat="server" />
    </form>
</body>
</html>
