<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Content.MyWorkDay.mwdAppointments" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Events</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="appToComplete" runat="server" />
<input type="hidden" id="forAllUsers" runat="server" />
<input type="hidden" id="forAllOccurences" runat="server" />
<asp:Label ID="lblEvent" runat="server" /><br />
<%= interfaceStringFrom %> <vw:MaxDatePicker ID="txtFrom" runat="server" />
<%= interfaceStringTo %> <vw:MaxDatePicker ID="txtTo" runat="server" />
<asp:ImageButton ID="btnRefresh" runat="server" AlternateText="Refresh" />
<asp:Label ID="lblStatus" runat="server" />
<asp:DataGrid ID="apptsGrid" runat="server" ShowHeader="false" />
</form>
</body>
</html>
