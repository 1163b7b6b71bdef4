<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.OptionsPanel" %>
<ul>
  <li><a id="lblPref" runat="server" href="../Dialogs/Preferences/preferences.aspx" target="content"></a></li>
  <li><a id="lblPersonalize" runat="server" href="../Content/PersonalSetup.aspx" target="content"></a></li>
  <li id="SetupOption" runat="server"><a id="lblSetup" runat="server" href="#"></a></li>
  <li id="ActionPlanLibraryOption" runat="server"><a id="lblActionPlanLibrary" runat="server" href="../Dialogs/ActionPlan/ActionPlanLibrary.aspx" target="_blank"></a></li>
</ul>
