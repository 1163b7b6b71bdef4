<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.OpportunityTabDlg" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Opportunity</title>
<script type="text/javascript">
var emailOk = false;
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); }
function BindConfirmClose() { window.onbeforeunload = function () { return 'The note is not saved.'; }; }
function UnbindConfirmClose() { }
function doPrinting(key) { openDialog('OppPrintView.aspx?key=' + key, 740, 540); }
</script>
</head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <input type="hidden" id="hidDialogKey" runat="server" />
  <input type="hidden" id="hidEntryName" runat="server" />
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="SavedNoteTextPanel" runat="server" Visible="false"><%= interfaceStringNoteNotSaved %> <%= interfaceStringNoteSaveHint %></asp:Panel>
  <asp:Panel ID="panelNothingSelected" runat="server" Visible="false"><%= interfaceStringUnableCreateOppt %> <%= interfaceStringCreateOpptRequire %> <%= interfaceStringSelABook %></asp:Panel>
  <ked:UltimateEditor ID="UltimateEditor1" runat="server" style="display:none" />
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
  <asp:Panel ID="ScriptHolder" runat="server" />
</form>
</body>
</html>
