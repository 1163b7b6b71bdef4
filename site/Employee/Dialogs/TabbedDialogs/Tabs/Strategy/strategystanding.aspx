<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStanding" %>
<!DOCTYPE html>
<html>
<head><title>StrategyStanding</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
<script type="text/javascript">
// OK stored the standing in the list being edited: the role or success factor shows it; Cancel leaves the list as it is.
function ok() { window_close("1"); }
function cancel() { window_close(); }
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
