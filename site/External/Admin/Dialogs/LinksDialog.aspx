<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.LinksDialog" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
// The link groups of the portal, filled by the page; event_save writes them into the hidden fields, tab-separated.
var Groups = new Array();
function Group(id, name) { this.id = id; this.name = name; this.links = new Array(); }
Group.prototype.AddLink = function (text, url) { this.links[this.links.length] = { text: text, url: url }; };
function addLink() {
  var g = document.getElementById('newGroup').value, t = document.getElementById('newText').value, u = document.getElementById('newUrl').value;
  if (!g || !t || !u) return;
  var grp = null;
  for (var i = 0; i < Groups.length; i++) if (Groups[i].name == g) grp = Groups[i];
  if (!grp) { grp = new Group(String(Groups.length + 1), g); Groups[Groups.length] = grp; }
  grp.AddLink(t, u);
  show();
}
function show() {
  var s = '';
  for (var i = 0; i < Groups.length; i++) {
    s += '<li>' + Groups[i].name + '<ul>';
    for (var j = 0; j < Groups[i].links.length; j++) s += '<li>' + Groups[i].links[j].text + ' - ' + Groups[i].links[j].url + '</li>';
    s += '</ul></li>';
  }
  document.getElementById('linkList').innerHTML = s;
}
function event_save() {
  var g = '', l = '';
  for (var i = 0; i < Groups.length; i++) {
    g += Groups[i].id + '\t' + Groups[i].name + '\t';
    for (var j = 0; j < Groups[i].links.length; j++) l += Groups[i].id + '\t' + (j + 1) + '\t' + Groups[i].links[j].text + '\t' + Groups[i].links[j].url + '\t';
  }
  document.getElementById('hidGroups').value = g;
  document.getElementById('hidLinks').value = l;
  return true;
}
</script>
</head>
<body onload="show()">
<form id="LinksForm" runat="server">
<h3><%= interfaceStringInnerTitle %></h3>
<p><%= interfaceStringHint %></p>
<asp:PlaceHolder ID="scriptPlaceHolder" runat="server" />
<ul id="linkList"></ul>
<p><input type="text" id="newGroup" /> <input type="text" id="newText" /> <input type="text" id="newUrl" /> <input type="button" value="+" onclick="addLink()" /></p>
<input type="hidden" id="hidGroups" runat="server" />
<input type="hidden" id="hidLinks" runat="server" />
<asp:Button ID="buttonOk" runat="server" Text="OK" /> <asp:Button ID="buttonCancel" runat="server" Text="Cancel" />
</form>
</body>
</html>
