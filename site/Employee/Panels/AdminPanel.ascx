<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.AdminPanel" %>
<ul>
  <li id="liAdminPortal" runat="server"><a href="../../Administrator/" target="_blank"><%= interfaceStringShortcut %></a></li>
  <li id="liImport" runat="server"><a id="lblImport" runat="server" href="#"></a></li>
  <li id="liSetupUdf" runat="server"><a id="lblSetupUDF" runat="server" href="#"></a></li>
</ul>
