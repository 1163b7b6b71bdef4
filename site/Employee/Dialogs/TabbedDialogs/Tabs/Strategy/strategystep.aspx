<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyStep" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>StrategyStep</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
</head>
<body>
<form id="Form1" runat="server">
<div id="Title" runat="server"></div>
<asp:TextBox ID="StepName" runat="server" />
<asp:TextBox ID="StepGoal" runat="server" />
<vw:MaxDatePicker ID="StepStartDate" runat="server" />
<asp:TextBox ID="StepStatus" runat="server" />
<asp:TextBox ID="StepCost" runat="server" />
<asp:TextBox ID="StepEffort" runat="server" />
<asp:DropDownList ID="StepEffortUnit" runat="server" />
<asp:TextBox ID="StepDuration" runat="server" />
<asp:DropDownList ID="StepDurationUnit" runat="server" />
<asp:TextBox ID="Comments" runat="server" />
<asp:Label ID="lblRequiredFld" runat="server" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
