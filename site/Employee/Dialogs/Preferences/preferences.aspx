<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Preferences.Preferences" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function ChangePassword() { window.open('changePassword.aspx', 'chgpwd', 'width=420,height=300'); return false; }
function OtherPreferencesDlg() { window.open('OtherPreferences.aspx', 'otherprefs', 'width=720,height=600'); return false; }
function OpenIconBarPropertiesDlg() { window.open('iconbarproperties.aspx', 'iconbar', 'width=420,height=480'); return false; }
</script></head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
<asp:Panel ID="formPanel" runat="server">
<table><tr><asp:TableCell ID="tcPref" runat="server" /></tr></table>
  <asp:Table ID="Table1" runat="server" />
  <table id="table2" runat="server"><tr><td>
    <asp:Label ID="lblDispUsersByGroups" runat="server" /> <asp:CheckBox ID="cbDispUsersByGroups" runat="server" />
    <asp:CheckBoxList ID="cbListGroup1" runat="server" /><asp:CheckBoxList ID="cbListGroup2" runat="server" />
  </td></tr></table>
  <p><asp:Button ID="btnIconBarProperties" runat="server" UseSubmitBehavior="false" /></p>
  <p><asp:Label ID="lblTmHeader" runat="server" /><br /><asp:Label ID="lblTmLabel" runat="server" />
     <asp:DropDownList ID="ddlTimezone" runat="server" /> <asp:CheckBox ID="ckTmAdjustDTS" runat="server" /></p>
<p><asp:Button ID="btnOtherPrefs" runat="server" UseSubmitBehavior="false" />
   <asp:Button ID="btnPassword" runat="server" UseSubmitBehavior="false" />
   <asp:Button ID="btnSave" runat="server" /> <asp:Button ID="btnCancelSave" runat="server" /></p>
</asp:Panel>
</form>
</body>
</html>
