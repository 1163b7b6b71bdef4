<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.ActivitiesFilter" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Activities filter</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="hidStartDate" runat="server" />
<input type="hidden" id="hidEndDate" runat="server" />
<vw:MaxDatePicker ID="StartDateTextBox" runat="server" />
<vw:MaxDatePicker ID="EndDateTextbox" runat="server" />
<asp:Label ID="StartDateLabel" runat="server" />
<asp:Label ID="EndDateLabel" runat="server" />
<asp:TextBox ID="textSearchText" runat="server" />
<asp:Label ID="textSearchLabel" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
