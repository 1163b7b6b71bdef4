<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyActivity" %>
<!DOCTYPE html>
<html>
<head><title>StrategyActivity</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="currentIcon" runat="server" />
<input type="hidden" id="currentRoleKey" runat="server" />
<asp:TextBox ID="ActivityName" runat="server" />
<asp:TextBox ID="ActivityDate" runat="server" />
<asp:TextBox ID="ActivityTime" runat="server" />
<asp:TextBox ID="ActivityEffort" runat="server" />
<asp:DropDownList ID="ActivityEffortUnit" runat="server" />
<asp:TextBox ID="ActivityText" runat="server" />
<asp:DropDownList ID="ActivityPriority" runat="server" />
<asp:TextBox ID="ActivityCost" runat="server" />
<asp:CheckBox ID="ActivityDone" runat="server" />
<asp:PlaceHolder ID="iconImages" runat="server" />
<asp:DropDownList ID="ActivityRole" runat="server" AutoPostBack="true" />
<asp:DropDownList ID="ActivityContact" runat="server" />
<asp:DropDownList ID="ActivityTeamMember" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
