<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABCases" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Panel ID="panelView" runat="server"><vw:MaxGridBase ID="casesGrid" runat="server" AllowSorting="true" /></asp:Panel>
<asp:Panel ID="panelEdit" runat="server" />
