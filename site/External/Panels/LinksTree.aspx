<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.LinksTree" %>
<!DOCTYPE html>
<html>
<head><title>Links</title></head>
<body>
<form id="linksTree" runat="server">
<asp:TreeView ID="tvLinks" runat="server" ExpandDepth="1" />
</form>
</body>
</html>
