<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DashBoardContent.aspx.cs" Inherits="TELRELOR.Admin.DashBoard.DashBoardContent" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Dashboard</title>
    <script src="../Scripts/common.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <h4>Files on my post</h4>
        <div>State 1: <span id="dvStatus1"></span> State 2: <span id="dvStatus2"></span></div>
        <h4>Search file</h4>
        <div>File No. <input type="text" id="txtFileNo" /> <input type="button" value="Search" onclick="searchFile();" /></div>
        <div id="dvSearch"></div>
        <h4>Proposals</h4>
        <div>From <input type="text" id="txtFrom" /> To <input type="text" id="txtTo" />
            Designation <select id="cboDesignation" onchange="loadPersons();"><option value="0">All</option></select>
            Person <select id="cboPerson"><option value="0">All</option></select>
            <input type="button" value="Show" onclick="loadCharts();" /></div>
        <div>By zone</div><div id="dvZone"></div>
        <div>By case</div><div id="dvCase"></div>
        <div>All proposals by zone</div><div id="dvPie"></div>
        <div>Year <input type="text" id="txtYear" onchange="document.getElementById('hidSelectedYear').value = this.value; loadCharts();" /></div>
        <div id="dvBar"></div>
        <asp:HiddenField ID="hidSelectedYear" runat="server" />
        <asp:HiddenField ID="hidSelectedDept" runat="server" />
        <asp:HiddenField ID="hidtargetPostID" runat="server" />
    </form>
    <script>
        var svc = '../DataService/CommonService.asmx/';
        function val(id) { return document.getElementById(id).value; }
        function searchFile() { ShowServiceData(svc + 'getSearchFile', { sFileNo: val('txtFileNo') }, 'dvSearch'); }
        // Fills a list from a service method's JSON rows (text and value columns).
        function fillList(method, params, id, textCol, valueCol) {
            var xhr = new XMLHttpRequest(), body = [];
            for (var k in params) body.push(k + '=' + encodeURIComponent(params[k]));
            xhr.open('POST', svc + method, true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.onreadystatechange = function () {
                if (xhr.readyState != 4 || xhr.status != 200) return;
                var t = document.createElement('textarea'), m = /<string[^>]*>([\s\S]*)<\/string>/.exec(xhr.responseText), cbo = document.getElementById(id);
                t.innerHTML = m ? m[1] : '[]';
                cbo.options.length = 1;
                JSON.parse(t.value || '[]').forEach(function (r) { cbo.options.add(new Option(r[textCol], r[valueCol])); });
            };
            xhr.send(body.join('&'));
        }
        function loadPersons() { fillList('getPersonList', { DesignationID: val('cboDesignation') }, 'cboPerson', 'personname', 'personid'); }
        function loadCharts() {
            var p = { sStartDate: val('txtFrom'), sEndDate: val('txtTo'), sSelectedDesignID: val('cboDesignation'), sSelectedPersonID: val('cboPerson') };
            p.sOutputBy = 'Zone'; ShowServiceData(svc + 'getDonutChartData', p, 'dvZone');
            p = JSON.parse(JSON.stringify(p)); p.sOutputBy = 'Case'; ShowServiceData(svc + 'getDonutChartData', p, 'dvCase');
            ShowServiceData(svc + 'getPieChartData', { prefix: '' }, 'dvPie');
            ShowServiceData(svc + 'getBarChartData', { SelectedYear: val('hidSelectedYear'), SelectedDept: val('hidSelectedDept') }, 'dvBar');
        }
        document.getElementById('txtFrom').value = '01/01/' + new Date().getFullYear();
        document.getElementById('txtTo').value = '12/31/' + new Date().getFullYear();
        ShowServiceData(svc + 'getStatusDashboard', { sStatus: '1', sTargetPostID: val('hidtargetPostID') }, 'dvStatus1');
        ShowServiceData(svc + 'getStatusDashboard', { sStatus: '2', sTargetPostID: val('hidtargetPostID') }, 'dvStatus2');
        fillList('getDesignation', {}, 'cboDesignation', 'designationname', 'designationid');
        loadCharts();
    </script>
</body>
</html>
