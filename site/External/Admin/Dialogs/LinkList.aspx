<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.AdminDialogs.LinkList" %>
<!DOCTYPE html>
<html>
<head><title>Links</title>
<style type="text/css">.hidden { display: none; }</style>
<script type="text/javascript">
// The edit image of a link opens it in the links dialog around this frame.
function setParentHidenFields(mode, action, linkid) {
  var p = parent.document;
  p.getElementById('curMode').value = mode;
  p.getElementById('editAction').value = action;
  p.getElementById('linkID').value = linkid;
  parent.LinksAdmin.submit();
}
</script>
</head>
<body>
<form id="ifrmLinks" runat="server">
<input type="hidden" id="cMode" runat="server" />
<input type="hidden" id="eDoAction" runat="server" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" Width="100%">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelection" runat="server" /><asp:Label ID="chkLabel" runat="server" CssClass="hidden" /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="DisplayText" />
    <asp:BoundColumn DataField="URL" />
    <asp:BoundColumn DataField="GroupID" />
    <asp:BoundColumn DataField="LinkID"><HeaderStyle CssClass="hidden" /><ItemStyle CssClass="hidden" /></asp:BoundColumn>
    <asp:BoundColumn DataField="Img" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
