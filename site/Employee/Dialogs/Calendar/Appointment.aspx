<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.AppointmentDlg" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title>
<script type="text/javascript" src="../ConflictCheck.js"></script>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id) || { style: {} }; }
function cancelAction() { window.close(); }
function showResourcesDlg() { window.open('ResourcesDlg.aspx', '_blank', 'width=420,height=400'); return false; }
function showLocationsDlg() { window.open('Locationsdlg.aspx', '_blank', 'width=420,height=300'); return false; }
function showRecurringDlg(isNew) { window.open('recurringdlg.aspx', '_blank', 'width=520,height=420'); return false; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:ScriptManager ID="AJAAXScriptManager" runat="server" />
<h3 id="pageTitle" runat="server"></h3>
<input type="hidden" id="newAppt" runat="server" />
<input type="hidden" id="currentIcon" runat="server" />
<input type="hidden" id="hidChangeGroupAppt" runat="server" />
<input type="hidden" id="hidChangeReccurAppt" runat="server" />
<input type="hidden" id="hidCurrentValues" runat="server" />
<input type="hidden" id="CCRequired" runat="server" />
<input type="hidden" id="CanAskAboutConflict" runat="server" />
<input type="hidden" id="CurrentCalendarUserKey" runat="server" />
<input type="hidden" id="NewParentKey" runat="server" />
<asp:TextBox ID="UserName" runat="server" ReadOnly="true" />
<table>
<tr><td colspan="4"><b><%= interfaceStringScheDateTime %></b></td></tr>
<tr><td><%= interfaceStringDate %></td><td><asp:TextBox ID="appDate" runat="server" /></td>
  <td><%= interfaceStringFrom %> <asp:TextBox ID="appFrom" runat="server" Width="70" /></td>
  <td><%= interfaceStringUntil %> <asp:TextBox ID="appUntil" runat="server" Width="70" /> <asp:Button ID="btnRecurring" runat="server" /> <asp:CheckBox ID="appPegBoard" runat="server" /></td></tr>
<tr><td><%= interfaceStringLocation %></td><td><asp:DropDownList ID="appLocation" runat="server" /> <asp:Button ID="btnLocation" runat="server" Text="..." /></td>
  <td><%= interfaceStringResource %></td><td><asp:TextBox ID="appResources" runat="server" ReadOnly="true" /> <asp:Button ID="btnThreeDots" runat="server" Text="..." /></td></tr>
<tr><td colspan="2"><asp:CheckBox ID="chkSetAlarm" runat="server" /> <%= interfaceStringSetAlarm %>
    <asp:PlaceHolder ID="SetAlarmPlaceholder" runat="server"><asp:TextBox ID="appAlarmUnits" runat="server" Width="30" /> <asp:DropDownList ID="appAlarmUnitType" runat="server" /></asp:PlaceHolder></td>
  <td colspan="2"><asp:CheckBox ID="chkEmailRem" runat="server" /> <%= interfaceStringEmailReminder %>
    <asp:PlaceHolder ID="PlaceHolder1" runat="server"><asp:TextBox ID="appEmailRemUnits" runat="server" Width="30" /> <asp:DropDownList ID="appEmailRemUnitType" runat="server" /></asp:PlaceHolder></td></tr>
</table>
<asp:UpdatePanel ID="UsersUpdatePanel" runat="server"><ContentTemplate>
<table>
<tr><td><%= interfaceStringOtherUser %><br /><mu:MultiUserControl ID="appOtherUsers" runat="server" OnSelectedNodeChanged="appOtherUsers_SelectedNodeChanged" /></td>
  <td><asp:Button ID="btnAssign" runat="server" /><br /><asp:Button ID="btnUnassign" runat="server" /></td>
  <td><%= interfaceStringSelectedUser %><br /><asp:ListBox ID="appSelectedUsers" runat="server" Rows="6" /></td></tr>
</table>
<asp:PlaceHolder ID="phMyResponse" runat="server"><%= interfaceStringMyResponse %> <asp:DropDownList ID="appMyResponse" runat="server" /></asp:PlaceHolder>
</ContentTemplate></asp:UpdatePanel>
<table>
<tr><td colspan="4"><b><%= interfaceStringDetails %></b></td></tr>
<tr><td><%= interfaceStringActivity %></td><td colspan="3"><asp:TextBox ID="appActivity" runat="server" Width="400" /></td></tr>
<tr><td><%= interfaceStringPriority %></td><td><asp:DropDownList ID="appPriority" runat="server" /></td>
  <td colspan="2"><asp:CheckBox ID="appPrivate" runat="server" /> <%= interfaceStringPrivate %> <asp:CheckBox ID="appCompleted" runat="server" /> <%= interfaceStringCompleted %></td></tr>
<tr><td><%= interfaceStringIcon %></td><td colspan="3"><asp:PlaceHolder ID="iconImages" runat="server" /></td></tr>
<tr><td><%= interfaceStringWith %></td><td colspan="3"><asp:RadioButtonList ID="appWith" runat="server" RepeatDirection="Horizontal" />
  <asp:Label ID="ParentNamePlaceHolder" runat="server" /> <asp:Button ID="ChangeParentButton" runat="server" /></td></tr>
<tr><td><%= interfaceStringProdServ %></td><td><asp:TextBox ID="fieldEditProduct" runat="server" ReadOnly="true" /> <asp:Button ID="btnProduct" runat="server" Text="..." /></td>
  <td><%= interfaceStringCatetory %></td><td><asp:TextBox ID="fieldEditCategory" runat="server" ReadOnly="true" /> <asp:Button ID="btnCategory" runat="server" Text="..." /></td></tr>
</table>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
