<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_GridPopups_AddressBookPopup" %>
<!DOCTYPE html>
<html>
<head><title>Address Book</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="AddressPanel" runat="server">
  <asp:Image ID="EntryIcon" runat="server" />
  <asp:Label ID="EntryName" runat="server" />
  <asp:Label ID="CompanyInfoHeaderLabel" runat="server" />
  <asp:Label ID="AddressHeaderLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="PhonesPanel" runat="server">
  <asp:Label ID="PhonesHeaderLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="EmailsPanel" runat="server">
  <asp:Label ID="EmailsHeaderLabel" runat="server" />
</asp:Panel>
<asp:Panel ID="ContactsPanel" runat="server">
  <asp:Label ID="ContactsHeaderLabel" runat="server" />
</asp:Panel>
<asp:PlaceHolder ID="LinksPlaceHolder" runat="server" />
</form>
</body>
</html>
