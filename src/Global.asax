<%@ Application Codebehind="Global.asax.cs" Inherits="TELRELOR.Admin.Global" Language="C#" %>
