<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.RoleContact" %>
<!DOCTYPE html>
<html>
<head><title>RoleContact</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// New and Modify pick a contact of the opportunity's company in the entry picker; the contact picked is posted as the button's click.
var picking = null;
function openPartnerPicker(key) { picking = window.event.target.id; window.open("../../../entrypicker.aspx?type=contacts_only&key=" + key, "_blank", "width=720,height=600,resizable=yes,scrollbars=yes"); return ""; }
function entryPicked(key) { var button = picking; picking = null; GBI("contactKey").value = key; postBack(button); }
document.addEventListener("submit", function (e) { if (picking) e.preventDefault(); });
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="contactKey" runat="server" />
<asp:Label ID="RoleName" runat="server" />
<asp:ListBox ID="ContactList" runat="server" AutoPostBack="true" />
<asp:Button ID="NewButton" runat="server" OnClick="NewButton_Click" />
<asp:Button ID="ModifyButton" runat="server" OnClick="ModifyButton_Click" />
<asp:Button ID="DeleteButton" runat="server" OnClick="DeleteButton_Click" />
<asp:TextBox ID="Comments" runat="server" />
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
