<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyTreeView" %>
<!DOCTYPE html>
<html>
<head><title>StrategyTreeView</title>
<script type="text/javascript">
function onMoreButtonClick() { return true; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="CurrentFocusKey" runat="server" />
<input type="hidden" id="CurrentMode" runat="server" />
<asp:DropDownList ID="FilterUser" runat="server" AutoPostBack="true" />
<asp:CheckBox ID="ShowFollowUps" runat="server" />
<asp:CheckBox ID="ShowDone" runat="server" AutoPostBack="true" />
<input type="submit" id="MoreButton" runat="server" />
</form>
</body>
</html>
