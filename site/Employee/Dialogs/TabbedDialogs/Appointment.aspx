<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.AppointmentDialog" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwt" Namespace="Valraria.Web.UI.WindowTabs" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="vwa" Namespace="Valraria.Web.UI.ActionsFooter" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript" src="../IntegerInput.js"></script>
<script type="text/javascript">
function openDialog(url, w, h) { window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); }
function showRecurringDlg(allowModify) { openDialog('../Calendar/recurringdlg.aspx?allowModify=' + allowModify, 520, 420); return false; }
// the question's answer posts on
function showProgressPanel() { return true; }
// after a store: the notification of the others (1 ask, 2 always; 444 the user has no e-mail address, which the compose dialog tells) in the compose dialog, from the appointment's note
function saveEmailNotificationSetting(setting) { if (setting == '1' || setting == '2' || setting == '444') openDialog('../EmailDialog/SendEmail.aspx?appnot=1', 760, 600); }
</script>
</head>
<body>
<form id="Form1" runat="server">
  <asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
  <asp:Panel ID="panelNotModifiable" runat="server" Visible="false"><%= interfaceStringAppointmentNotModifiable %></asp:Panel>
  <asp:Panel ID="Toolbar" runat="server" CssClass="toolbar" />
  <vwt:MaxWindowTabs ID="WindowTabs" runat="server" />
  <vw:MaxTabbedDialogContent ID="Content" runat="server" />
  <vwa:MaxActionsFooter ID="ActionsFooter" runat="server" />
</form>
</body>
</html>
