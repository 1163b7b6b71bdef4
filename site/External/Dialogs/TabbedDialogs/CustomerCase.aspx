<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.CustomerCase" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Case</title>
<script type="text/javascript">
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); }
// the case's dialogs (assign, escalate, monitor, resolve, the article browser) as the older modal dialog opened them, sized by its features;
// the answer of one that changed the case shows the dialog again
function openModalWindow_Gen(url, arg, features) { var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features); openDialog(url, w ? w[1] : 600, h ? h[1] : 500); }
function dialogDone(v) { if (v == '1') document.forms[0].submit(); }
// the notes and documents tabs put the focus on their text box
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
// the documents tab's OK: a description no longer than the field holds
function checkInput(max) { var e = document.getElementById('tab_docs_docDesc'); if (e && e.value.length > max) { alert('The description holds at most ' + max + ' characters.'); return false; } return true; }
</script></head>
<body>
<form id="Form1" runat="server">
  <div id="pageTitle" runat="server"></div>
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
</form>
</body>
</html>
