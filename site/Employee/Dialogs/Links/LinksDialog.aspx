<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Links.LinksDialog" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
// The groups and links that the page writes (Groups.push / AddLink), posted back tab-separated:
// groups as id, name; links as group id, link id, text, url.
var Groups = [];
function Group(id, name) { this.id = id; this.name = name; this.links = []; }
Group.prototype.AddLink = function (text, url) { this.links.push({ text: text, url: url }); };
function event_save() {
  var g = [], l = [];
  for (var i = 0; i < Groups.length; i++) {
    g.push(Groups[i].id, Groups[i].name);
    for (var j = 0; j < Groups[i].links.length; j++) l.push(Groups[i].id, i + '_' + j, Groups[i].links[j].text, Groups[i].links[j].url);
  }
  document.getElementById('hidGroups').value = g.join('\t') + '\t\t';
  document.getElementById('hidLinks').value = l.join('\t') + '\t\t\t\t';
  return true;
}
</script>
</head>
<body>
<form id="LinksForm" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%# interfaceStringSessionExpired %> <%# interfaceStringSessionExpiredReason %></asp:Panel>
<asp:Panel ID="panelMain" runat="server">
<p><%# interfaceStringExternalLinks %></p>
<p><%# interfaceStringHint %></p>
<asp:PlaceHolder ID="scriptPlaceHolder" runat="server" />
<input type="hidden" id="hidGroups" runat="server" />
<input type="hidden" id="hidLinks" runat="server" />
<asp:Button ID="buttonOk" runat="server" /> <asp:Button ID="buttonCancel" runat="server" />
</asp:Panel>
</form>
</body>
</html>
