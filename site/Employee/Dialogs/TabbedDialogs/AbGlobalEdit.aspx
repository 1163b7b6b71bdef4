<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.AddrBook.AbGlobalEdit" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Global Edit</title>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function confirmGlobalEdit(selectedOnly, all) { var f = document.forms[0]; var all_ = false; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.name.indexOf('rblUpdateOpts') >= 0 && e.checked && e.value == 'All') all_ = true; } return confirm(all_ ? all : selectedOnly); }
function alertSecurityMsg(msg) { return true; }
</script></head>
<body>
<form id="ABGlobalEditForm" runat="server">
  <input type="hidden" id="hidSelectedValues" runat="server" />
  <input type="hidden" id="bUpdateSelectedOnly" runat="server" />
  <input type="hidden" id="bShowSecurityMsg" runat="server" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpire %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringNoRecord %> <%= interfaceStringSearchAgain %></asp:Panel>
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <asp:Button ID="btnOK" runat="server" />
  <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
