<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategySuccessFactor" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>StrategySuccessFactor</title>
<script type="text/javascript" src="../../../Dialogs.js"></script>
<script type="text/javascript">
// New and Modify (the chosen standing) open the standing dialog; its OK ("1") shows the list again as the button's click.
function openStanding(button, query) { return openDialog("strategystanding.aspx?parentName=Success Factor&" + query, function (v) { if (v == "1") postBack(button); }); }
function newStanding(key) { return openStanding("NewButton", "mode=add&parentKey=" + key); }
function modifyStanding(key) { var list = document.getElementById("StandingsList"); return list.selectedIndex >= 0 && openStanding("ModifyButton", "parentKey=" + key + "&key=" + list.value); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="Title" runat="server"></div>
<asp:TextBox ID="SuccessFactorName" runat="server" />
<asp:TextBox ID="SuccessFactorDescription" runat="server" TextMode="MultiLine" />
<asp:TextBox ID="SuccessFactorWeight" runat="server" />
<asp:ListBox ID="StandingsList" runat="server" />
<asp:Button ID="NewButton" runat="server" />
<asp:Button ID="ModifyButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:TextBox ID="Comments" runat="server" />
<asp:Label ID="lblRequiredFld" runat="server" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
