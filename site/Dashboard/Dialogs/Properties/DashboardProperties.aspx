<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.Properties.DashboardProperties" %>
<!DOCTYPE html>
<html>
<head><title>Dashboard Properties</title><script type="text/javascript" src="../../Scripts/Dashboard.js"></script></head>
<body>
<form id="DashboardPropertiesForm" runat="server">
<asp:Panel ID="panelSessionExpired" runat="server"></asp:Panel>
<input type="hidden" id="hidDashboardBackgroundColor" runat="server" />
<asp:Label ID="pageTitle" runat="server" />
<input type="hidden" id="hidIndicatorsModified" runat="server" />
<asp:Button ID="btnSubTabGeneral" runat="server" OnClick="SwitchSubTab" />
<asp:MultiView ID="SubTabMultiView" runat="server" ActiveViewIndex="0"><asp:View runat="server" /><asp:View runat="server" /></asp:MultiView>
<div id="divSubTabGeneral" runat="server"></div>
<asp:Button ID="btnSubTabIndicators" runat="server" OnClick="SwitchSubTab" />
<div id="divSubTabIndicators" runat="server"></div>
<div id="DashboardPropertiesUpdatePanel" runat="server"></div>
<asp:Button ID="btnDelete" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:TextBox ID="txtDashboardName" runat="server" />
<asp:DropDownList ID="ddlFullAccess" runat="server" />
<asp:DropDownList ID="ddlReadAccess" runat="server" />
<asp:CheckBox ID="ckbWireless" runat="server" />
<div id="divBackColor" runat="server"></div>
<asp:Button ID="btnBackColorPicker" runat="server" />
<asp:ListBox ID="IndicatorsList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="IndicatorsList_OnSelectedIndexChanged" />
<asp:Button ID="btnAdd" runat="server" />
<asp:Button ID="btnRemove" runat="server" />
<asp:Button ID="btnRemoveAll" runat="server" />
<asp:Button ID="btnProperties" runat="server" />
<asp:Label ID="lblGeneralSettings" runat="server" />
<asp:Label ID="lblDashboardName" runat="server" />
<asp:Label ID="lblFullAccess" runat="server" />
<asp:Label ID="lblReadAccess" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
<asp:Label ID="lblBackgroundColor" runat="server" />
<asp:Label ID="lblCurrentIndicators" runat="server" />
<asp:Label ID="lblGroupIndicator" runat="server" />
</form>
</body>
</html>
