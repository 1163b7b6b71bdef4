<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStanding" %>
<!DOCTYPE html>
<html>
<head><title>StrategyStanding</title>
<script type="text/javascript">
// The dialog's answer (its window.returnValue, set as it closes) goes to the dialogDone of the window that opened it.
window.addEventListener('pagehide', function () { if (window.returnValue !== undefined && window.opener && window.opener.dialogDone) window.opener.dialogDone(window.returnValue); });
// OK stored the standing in the factor's list: the caller shows it; Cancel leaves the list as it is.
function ok() { window.returnValue = '1'; window.close(); }
function cancel() { window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="Title" runat="server"></div>
<asp:Label ID="ParentNameLabel" runat="server" />
<asp:TextBox ID="ParentName" runat="server" />
<asp:TextBox ID="StandingName" runat="server" />
<asp:TextBox ID="StandingScore" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
