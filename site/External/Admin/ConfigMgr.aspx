<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.External.Admin.ConfigMgr" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head><title><%= PageCaption %></title>
<script type="text/javascript">
if (!window.showModalDialog) window.showModalDialog = function (url) { window.open(url); };
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
</script>
</head>
<body>
<form id="ConfigMgrForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<input type="hidden" id="vCommand" name="vCommand" runat="server" />
<h3><asp:Label ID="tcHeader" runat="server" /></h3>
<asp:Table ID="Table1" runat="server" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundColumn DataField="Module" />
    <asp:BoundColumn DataField="URL" />
    <asp:BoundColumn DataField="Options" />
    <asp:BoundColumn DataField="URL" Visible="false" />
    <asp:BoundColumn DataField="ID" Visible="false" />
    <asp:BoundColumn DataField="ItemValue" Visible="false" />
    <asp:TemplateColumn><ItemTemplate><asp:ImageButton ID="imgVisible" runat="server" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
