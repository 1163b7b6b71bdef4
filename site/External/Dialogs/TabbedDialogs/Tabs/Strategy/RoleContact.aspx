<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.RoleContact" %>
<!DOCTYPE html>
<html>
<head><title>RoleContact</title>
<script type="text/javascript">
// the contact picked among the opportunity's company's contacts (the picker answers as a modal dialog)
function openPartnerPicker(key) { return window.showModalDialog ? window.showModalDialog('../../../entrypicker.aspx?key=' + key, window, '') : ''; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="contactKey" runat="server" />
<asp:Label ID="RoleName" runat="server" />
<asp:ListBox ID="ContactList" runat="server" AutoPostBack="true" />
<asp:Button ID="NewButton" runat="server" OnClick="NewButton_Click" />
<asp:Button ID="ModifyButton" runat="server" OnClick="ModifyButton_Click" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
<asp:TextBox ID="Comments" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
