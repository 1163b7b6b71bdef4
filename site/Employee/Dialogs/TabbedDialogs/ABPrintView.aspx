<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.ABPrintView" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblNameAndAddress" runat="server" />
<asp:Label ID="lblPhones" runat="server" />
<asp:Label ID="lblEmails" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" />
<asp:Label ID="labelKeyFields" runat="server" />
<asp:Label ID="EntryDetailsSectionHeader" runat="server" />
<asp:Label ID="lblContactDetails" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" />
<asp:Panel ID="printViewPanel" runat="server" />
<asp:Label ID="lblKeyFields" runat="server" />
</form>
</body>
</html>
