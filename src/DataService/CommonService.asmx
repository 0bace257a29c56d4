<%@ WebService Language="C#" CodeBehind="CommonService.asmx.cs" Class="TELRELOR.Admin.DataService.CommonService" %>
