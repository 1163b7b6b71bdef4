<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategySuccessFactor" %>
<!DOCTYPE html>
<html>
<head><title>StrategySuccessFactor</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// New and Modify (the chosen standing) open the standing dialog of the factor; its OK ("1") shows the list again as the button's click.
function openStanding(button, query) { window.dialogDone = function (v) { window.dialogDone = null; if (v == '1') setTimeout(function () { button.onclick = null; button.click(); }, 0); }; window.open('StrategyStanding.aspx?parentName=Success Factor&' + query, '_blank', 'width=420,height=260,resizable=yes'); return false; }
function newStanding(key) { return openStanding(GBI('NewButton'), 'mode=add&parentKey=' + key); }
function modifyStanding(key) { var list = GBI('StandingsList'); return list.selectedIndex >= 0 && openStanding(GBI('ModifyButton'), 'mode=edit&parentKey=' + key + '&key=' + list.value); }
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
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
