<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Dialog" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwc" Namespace="Valraria.Web.UI.ContactList" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Address Book</title>
<script type="text/javascript">
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes'); }
// the notes and documents tabs put the focus on their text box
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
</script></head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <input type="hidden" name="copyArea" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <table width="100%"><tr>
    <td valign="top" width="200"><vwc:MaxContactList ID="ContactList" runat="server" /></td>
    <td valign="top">
      <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
      <vw:MaxTabbedDialogContent ID="Content" runat="server" />
    </td>
  </tr></table>
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
</form>
</body>
</html>
