<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_GridPopups_CustomerServicePopup" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Case</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="CaseNameLabel" runat="server" />
<asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
<asp:Label ID="CaseInformationHeaderLabel" runat="server" />
<asp:Panel ID="CaseInfoPart1Panel" runat="server" />
<asp:Panel ID="CaseInfoPart2Panel" runat="server" />
<asp:Panel ID="CaseInfoPart3Panel" runat="server" />
<asp:Label ID="MonitoringHeaderLabel" runat="server" />
<asp:Panel ID="MonitoringUsersPanel" runat="server">
  <asp:Label ID="MonitoringUsersSectionHeaderLabel" runat="server" />
</asp:Panel>
</form>
</body>
</html>
