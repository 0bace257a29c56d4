<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScrutinyReports.aspx.cs" Inherits="TELRELOR.Admin.Master.ScrutinyReports" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Scrutiny Reports</title>
    <style>.menuDynSelect { font-weight: bold; }</style>
</head>
<body>
    <form id="frmprintreport" runat="server">
        <asp:Label ID="lblPreScrutiny" runat="server" />
        <asp:DropDownList ID="ddlOldReports" runat="server" />
        <button id="Button1" runat="server" type="button" onclick="window.print();">Print</button>
        <asp:Label ID="lblError" runat="server" />
        <asp:Label ID="lblBCPNO" runat="server" />
        <div id="divTabs" runat="server">
            <asp:Table ID="tabTabs" runat="server" />
        </div>
        <div id="dvReport" runat="server"></div>
        <iframe id="iFrmShowReport" runat="server" style="display: none"></iframe>
        <asp:Literal ID="ltrContent" runat="server" />
        <asp:HiddenField ID="hidPath" runat="server" />
        <asp:HiddenField ID="hidFlNm" runat="server" />
        <asp:HiddenField ID="hidProposalID" runat="server" />
        <asp:HiddenField ID="hidReservationID" runat="server" />
        <asp:HiddenField ID="hidDropDownSelectedValue" runat="server" />
    </form>
</body>
</html>
