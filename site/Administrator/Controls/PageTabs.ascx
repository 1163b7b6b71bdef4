<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_PageTabs" %>
<asp:Menu ID="menuTabs" runat="server" Orientation="Horizontal" OnMenuItemClick="menuTabs_MenuItemClick" />
