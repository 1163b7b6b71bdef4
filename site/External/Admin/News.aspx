<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Admin.News" %>
<%@ Register TagPrefix="mx" TagName="Header" Src="../Header.ascx" %>
<!DOCTYPE html>
<html>
<head>
<title>News</title>
<script type="text/javascript">
function sh_up(el, id) { var url = secswitcher(id); if (url) document.location.href = url; }
function sh_upex(el, url) { window.open(url); }
function sh_setbg(el, id) {} function sh_clearbg(el, id) {} function sh_down(el) {}
function sh(id, ml) { var c = document.getElementById('menublockcontent' + id); if (c) c.style.display = c.style.display == 'none' ? '' : 'none'; }
function dialogDone(v) { document.forms[0].submit(); }
function showNewsEditor(url, mode, key) { window.open('NewsEditor/Default.aspx?mode=' + mode + '&storyID=' + encodeURIComponent(key).replace(/\+/g, 'SDpLuSs'), '_blank', 'width=700,height=600,resizable=yes,scrollbars=yes'); }
function showNewsPurge() { window.open('NewsPurge.aspx', '_blank', 'width=400,height=250'); }
function deleteSelectedNewsItems(msg) { if (!confirm(msg)) return false; document.getElementById('ActionMode').value = 'Delete'; return true; }
</script>
</head>
<body>
<form id="NewsForm" runat="server">
<mx:Header ID="hdr" runat="server" />
<input type="hidden" id="ActionMode" runat="server" />
<input type="hidden" id="SortExpression" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Button ID="btnAddStory" runat="server" UseSubmitBehavior="false" />
<asp:Button ID="btnDelStory" runat="server" />
<asp:Button ID="btnPurge" runat="server" UseSubmitBehavior="false" />
<asp:DataGrid ID="DataGrid1" runat="server" AllowSorting="true" AllowPaging="true" AutoGenerateColumns="true">
  <Columns>
    <asp:TemplateColumn><ItemTemplate><asp:CheckBox ID="chkSelection" runat="server" /><asp:Label ID="chkLabel" runat="server" style="display:none" /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
</div>
</form>
</body>
</html>
