<%@ Page Language="C#" AutoEventWireup="true" Inherits="Panels_Administration" %>
<!DOCTYPE html>
<html>
<head><title>Administration</title></head>
<body>
<form id="form1" runat="server">
<ul>
  <li id="liAdminPortal" runat="server"><a href="../../Administrator/" target="_blank"><%= interfaceStringShortcut %></a></li>
  <li id="liAdminPortalSeparator" runat="server"></li>
  <li id="liImport" runat="server"><a id="lblImport" runat="server" href="#"></a></li>
  <li id="liSetupUdf" runat="server"><a id="lblSetupUDF" runat="server" href="#"></a></li>
  <li id="SetupOption" runat="server"><a id="lblSetup" runat="server" href="#"></a></li>
  <li id="ActionPlanLibraryOption" runat="server"><a id="lblActionPlanLibrary" runat="server" href="../Dialogs/ActionPlan/ActionPlanLibrary.aspx" target="_blank"></a></li>
</ul>
</form>
</body>
</html>
