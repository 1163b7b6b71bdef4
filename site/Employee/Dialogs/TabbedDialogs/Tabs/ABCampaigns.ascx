<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABCampaigns" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Panel ID="panelView" runat="server"><vw:MaxGridBase ID="campaignsGrid" runat="server" AllowSorting="true" /></asp:Panel>
<asp:Panel ID="panelEdit" runat="server"><%= interfaceStringEditForm %></asp:Panel>
