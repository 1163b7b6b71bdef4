<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.GlobalEdit.CSCases.CSGlobalEdit" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
function confirmGlobalEdit(selectedOnly, allFound) {
  var only = document.getElementById('bUpdateSelectedOnly').value != 'false';
  return confirm(only ? selectedOnly : allFound);
}
</script>
</head>
<body>
<form id="CsGlobalEditForm" runat="server">
  <div id="pageTitle" runat="server"></div>
  <input type="hidden" id="hidSelectedValues" runat="server" />
  <input type="hidden" id="bUpdateSelectedOnly" runat="server" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpire %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringNoRecord %> <%= interfaceStringSearchAgain %></asp:Panel>
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <asp:Button ID="btnOK" runat="server" /> <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
