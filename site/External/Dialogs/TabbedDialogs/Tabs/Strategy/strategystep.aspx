<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStep" %>
<!DOCTYPE html>
<html>
<head><title>StrategyStep</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:TextBox ID="StepName" runat="server" />
<asp:TextBox ID="StepGoal" runat="server" />
<asp:TextBox ID="StepStartDate" runat="server" />
<asp:TextBox ID="StepStatus" runat="server" />
<asp:TextBox ID="StepCost" runat="server" />
<asp:TextBox ID="StepEffort" runat="server" />
<asp:DropDownList ID="StepEffortUnit" runat="server" />
<asp:TextBox ID="StepDuration" runat="server" />
<asp:DropDownList ID="StepDurationUnit" runat="server" />
<asp:TextBox ID="Comments" runat="server" />
<asp:Label ID="lblRequiredFld" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
