<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyHiddenFrame" %>
<!DOCTYPE html>
<html>
<head><title>StrategyHiddenFrame</title></head>
<body>
<form id="hiddenFrameForm" runat="server">
<input type="hidden" id="Param1" runat="server" />
<input type="hidden" id="Param2" runat="server" />
<input type="hidden" id="Param3" runat="server" />
<input type="hidden" id="Param4" runat="server" />
<input type="hidden" id="Param5" runat="server" />
<input type="hidden" id="Command" runat="server" />
</form>
</body>
</html>
