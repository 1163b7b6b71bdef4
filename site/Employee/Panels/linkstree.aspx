<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.LinksTree" %>
<!DOCTYPE html>
<html>
<head><title>Links</title>
<script type="text/javascript">
function showLinksEditor() { window.open('../Dialogs/Links/LinksDialog.aspx', 'links'); return false; }
</script>
</head>
<body>
<form id="linksTree" runat="server">
<asp:PlaceHolder ID="imagePH" runat="server" />
<asp:TreeView ID="tvLinks" runat="server" />
<asp:PlaceHolder ID="phEa" runat="server"><asp:Button ID="EditButton" runat="server" /></asp:PlaceHolder>
</form>
</body>
</html>
