<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ViewDocuments.aspx.cs" Inherits="TELRELOR.Admin.CommonPages.ViewDocuments" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Documents</title>
    <link id="skin_color" runat="server" rel="stylesheet" href="" />
    <script>
        function show(id, on) { var e = document.getElementById(id); if (e) e.style.display = on ? (e.className.indexOf('modal') >= 0 ? 'block' : '') : 'none'; }
        // A document's remarks, its remark box with Save, its files and its upload frame.
        function clkAttachment(id) {
            var open = document.getElementById('dvRemarksHis' + id).style.display == 'none';
            show('dvRemarksHis' + id, open); show('txtRemarks' + id, open);
            show('iSave' + id, open); show('iSaveSeperator' + id, open);
            show('dvPopupAttach' + id, open); show('bs-example-modal-md' + id, open);
        }
        // Save writes every document's remark, so every box goes into its hidden field.
        function clkSave(id) {
            var ids = document.getElementById('hidDocRemarkIDs').value.split(', ');
            for (var i = 0; i < ids.length; i++) document.getElementById('hidRemark' + ids[i]).value = document.getElementById('txtRemarks' + ids[i]).value;
            __doPostBack('lnkSave', '');
        }
        // "View Remarks" of an earlier remark shows its text (hdnRemark<n>) under the document's remark history.
        document.onclick = function (ev) {
            var s = ev.target.closest('.dvRemark'), r;
            if (!s) return;
            r = document.getElementById('spnRemarks' + s.closest('[id^=dvRemarksHis]').id.substring(12));
            r.textContent = document.getElementById('hdnRemark' + s.id.substring(9)).value;
            r.style.display = '';
        };
        function clkDownload(attachId) {
            document.getElementById('hidAttachment').value = document.getElementById('attchFile' + attachId).textContent;
            __doPostBack('lnkAttach', '');
        }
        function closePopupAttach() {
            var d = document.getElementsByClassName('dvpopupAttachment');
            for (var i = 0; i < d.length; i++) d[i].style.display = 'none';
        }
    </script>
    <style>.modal { display: none; }</style>
</head>
<body>
    <form id="form1" runat="server">
        <ul><asp:Literal ID="ltrDocuments" runat="server" /></ul>
        <asp:Literal ID="ltrDeptDocList1" runat="server" />
        <asp:Literal ID="ltrDeptDocList2" runat="server" />
        <asp:Literal ID="ltrDeptDocList3" runat="server" />
        <asp:Literal ID="ltrModels" runat="server" />
        <asp:Literal ID="ltrPopUps" runat="server" />
        <asp:HiddenField ID="hidAttachment" runat="server" />
        <asp:HiddenField ID="hidDocRemarkIDs" runat="server" />
        <asp:LinkButton ID="lnkAttach" runat="server" OnClick="lnkAttach_Click" Style="display: none" />
        <asp:LinkButton ID="lnkSave" runat="server" OnClick="lnkSave_Click" Style="display: none" />
    </form>
</body>
</html>
