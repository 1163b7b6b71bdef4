<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.ABPrintView" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<div><%= interfaceStringPrintHint %></div>
<div><%= interfaceStringNameAdddr %></div>
<asp:Label ID="lblNameAndAddress" runat="server" />
<div><%= interfaceStringContactInfo %></div>
<asp:Label ID="lblPhones" runat="server" />
<asp:Label ID="lblEmails" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label ID="lblKeyFields" runat="server" />
<asp:Label ID="EntryDetailsSectionHeader" runat="server" />
<asp:Label ID="lblContactDetails" runat="server" />
</form>
</body>
</html>
