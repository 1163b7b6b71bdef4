<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityBasicInfo" %>
<asp:Panel ID="panelView" runat="server">
  <div><asp:Label ID="lblObjective" runat="server" /></div>
  <div><asp:Label ID="lblTeam" runat="server" /></div>
  <div><asp:Label ID="lblStatus" runat="server" /></div>
  <div><asp:Label ID="lblCompletion" runat="server" /></div>
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server">
  <div>Objective <asp:TextBox ID="fieldObjective" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
  <div>Sales team <asp:DropDownList ID="fieldTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="fieldTeam_SelectedIndexChanged" /> Leader <asp:DropDownList ID="fieldLeader" runat="server" /></div>
  <div>Status <asp:DropDownList ID="fieldStatus" runat="server" /></div>
  <div>Close date <asp:TextBox ID="fieldCloseDate" runat="server" /></div>
  <div>Revenue <asp:TextBox ID="fieldRevenue" runat="server" /></div>
  <div>Lost to <asp:TextBox ID="fieldLostTo" runat="server" /></div>
  <div>Comment <asp:TextBox ID="fieldComment" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></div>
</asp:Panel>
<iframe id="strategyFrame" runat="server" style="width:100%;height:450px"></iframe>
<input type="hidden" id="CurrentStrategyKey" /><input type="hidden" id="IsScheduled" />
<script type="text/javascript">var CurrentStrategyKey = "CurrentStrategyKey", IsScheduled = "IsScheduled"; // the ids of the boxes that the strategies frame fills</script>
