<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_GridPopups_AddressBookPopup" %>
<!DOCTYPE html>
<html>
<head><title>Address Book</title>
<script type="text/javascript" src="../../Dialogs/Dialogs.js"></script>
<script type="text/javascript">
var emailOk = false;
// An entry of the popup (the entry, a contact) opened in the entry dialog: to edit it, or on the tab named.
function callAbEntryFromPopup(key, edit, tab) { window.open('../../Dialogs/TabbedDialogs/Dialog.aspx?key=' + encodeURIComponent(key) + (edit ? '&mode=edit' : '') + (tab ? '&tab=' + tab : ''), '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes'); }
</script></head>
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
