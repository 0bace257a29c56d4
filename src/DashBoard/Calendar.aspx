<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Calendar.aspx.cs" Inherits="TELRELOR.Admin.DashBoard.Calendar" %>
<!DOCTYPE html>
<html>
<head>
    <title>Calendar</title>
</head>
<body>
</body>
</html>
