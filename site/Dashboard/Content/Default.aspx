<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Content._Default" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head>
<title>Dashboard</title>
<script type="text/javascript" src="../Scripts/Dashboard.js"></script>
</head>
<body>
<form id="DashboardsForm" runat="server">
<input type="hidden" id="hidInteractiveDashboard" runat="server" />
<input type="hidden" id="hidReadOnlyDashboard" runat="server" />
<input type="hidden" id="hidResizedKeyIndicatorId" runat="server" />
<input type="hidden" id="hidWidth" runat="server" />
<input type="hidden" id="hidHeight" runat="server" />
<input type="hidden" id="hidOrder" runat="server" />
<input type="hidden" id="hidRefreshCmd" runat="server" />
<input type="hidden" id="hidLayoutModified" runat="server" />
<input type="hidden" id="hidDashboardPropertiesModified" runat="server" />
<input type="hidden" id="hidIndicatorPropertiesModified" runat="server" />
<input type="hidden" id="hidDashboardNameChanged" runat="server" />
<input type="hidden" id="hidframeWidth" runat="server" />
<input type="hidden" id="hidMode" runat="server" />
<input type="hidden" id="hidUseCachedDashboard" runat="server" />
<input type="hidden" id="hidIndicatorNotApplicable" runat="server" />
<input type="hidden" id="hidDashboardRefreshInterval" runat="server" />
<input type="hidden" id="hidSessionExpired" runat="server" />
<div id="topDiv" runat="server">
  <asp:DropDownList ID="ddlDashboardsMenu" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDashboardsMenu_OnSelectedIndexChanged" />
  <div id="toolbarDiv" runat="server">
    <vw:ImageLinkButton ID="mnuImbSave" runat="server" OnClientClick="return dashboardSave();" />
    <vw:ImageLinkButton ID="mnuImbSaveAs" runat="server" OnClientClick="return dashboardSaveAs();" />
    <vw:ImageLinkButton ID="mnuImbProperties" runat="server" OnClientClick="return dashboardProperties();" />
    <vw:ImageLinkButton ID="mnuImbPrint" runat="server" OnClientClick="return dashboardPrint();" />
    <vw:ImageLinkButton ID="mnuImbWizard" runat="server" OnClientClick="return dashboardWizard();" />
    <vw:ImageLinkButton ID="mnuImbImport" runat="server" OnClientClick="return dashboardImport();" />
    <vw:ImageLinkButton ID="mnuImbRefresh" runat="server" />
    <vw:ImageLinkButton ID="mnuImbCancel" runat="server" />
  </div>
</div>
<div id="bottomDiv" runat="server">
  <div id="dashboardDiv" runat="server">
    <asp:Panel ID="DashboardPanel" runat="server"><%= dashboardsData %></asp:Panel>
  </div>
</div>
</form>
</body>
</html>
