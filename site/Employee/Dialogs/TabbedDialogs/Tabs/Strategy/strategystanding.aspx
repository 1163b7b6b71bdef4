<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStanding" %>
<!DOCTYPE html>
<html>
<head><title>StrategyStanding</title></head>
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
