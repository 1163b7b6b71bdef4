<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.AdminDialogs.LinksAdmin" %>
<!DOCTYPE html>
<html>
<head><title>Links</title>
<script type="text/javascript">
// The link list frame deletes the links ticked in it.
function deleteLinks() {
  var f = window.frames['fmLinks'].document;
  f.getElementById('eDoAction').value = 'delLink';
  f.getElementById('cMode').value = 'View';
  f.forms[0].submit();
}
</script>
</head>
<body>
<form id="LinksAdmin" runat="server">
<input type="hidden" id="selKey" runat="server" />
<input type="hidden" id="linkID" runat="server" />
<input type="hidden" id="groupID" runat="server" />
<input type="hidden" id="groupName" runat="server" />
<input type="hidden" id="currAction" runat="server" />
<input type="hidden" id="selTopMenu" runat="server" />
<input type="hidden" id="editAction" runat="server" />
<input type="hidden" id="leadPos" runat="server" />
<input type="hidden" id="curMode" runat="server" />
<input type="hidden" id="linkIDlist" runat="server" />
<asp:Table ID="MainTable" runat="server" Width="100%" Height="400">
  <asp:TableRow ID="TopRow"><asp:TableCell ID="TopLeftCell" /><asp:TableCell ID="TopMenuCell" /></asp:TableRow>
  <asp:TableRow ID="MenuRow">
    <asp:TableCell ID="MenuTableLeftCell" />
    <asp:TableCell ID="CornerMenuCell"><asp:Image ID="btnAddLink" runat="server" AlternateText="Add" ImageUrl="../Images/AdminDialogs/btnAdd.gif" /> <asp:Image ID="btnDelLink" runat="server" AlternateText="Delete" ImageUrl="../Images/AdminDialogs/btnDelete.gif" /></asp:TableCell>
  </asp:TableRow>
  <asp:TableRow ID="MainRow">
    <asp:TableCell ID="LeftMenuCell" VerticalAlign="Top" Width="30%" />
    <asp:TableCell ID="GridHeader" VerticalAlign="Top" Width="70%" />
  </asp:TableRow>
  <asp:TableRow>
    <asp:TableCell />
    <asp:TableCell ID="Content" Height="250">
      <asp:Panel ID="panelView" runat="server" />
      <asp:Panel ID="panelEdit" runat="server" Visible="false">
        <asp:Label ID="Label1" runat="server" />
        <asp:Table ID="Table1" runat="server">
          <asp:TableRow><asp:TableCell><asp:Label ID="txtLabel" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="txtName" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" Text="*" EnableClientScript="false" /></asp:TableCell></asp:TableRow>
          <asp:TableRow><asp:TableCell><asp:Label ID="txtURLLabel" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="txtURL" runat="server" /></asp:TableCell></asp:TableRow>
        </asp:Table>
        <asp:Image ID="btnSave" runat="server" AlternateText="Save" ImageUrl="../Images/AdminDialogs/btnSave.gif" />
        <asp:Image ID="btnCancel" runat="server" AlternateText="Cancel" ImageUrl="../Images/AdminDialogs/btnCancel.gif" />
        <asp:Label ID="chkLabel" runat="server" Visible="false" />
      </asp:Panel>
    </asp:TableCell>
  </asp:TableRow>
  <asp:TableRow ID="BottomRow"><asp:TableCell ID="BottomLeft" /><asp:TableCell ID="BottomRightCell" HorizontalAlign="Right" /></asp:TableRow>
</asp:Table>
<asp:ImageButton ID="btnClose" runat="server" Visible="false" />
</form>
</body>
</html>
