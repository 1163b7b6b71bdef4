<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.QuickInfoList" %>
<!DOCTYPE html>
<html>
<head><title>Quick Info</title></head>
<body>
<form id="quickinfoform" runat="server">
<asp:PlaceHolder ID="qinfoPH" runat="server" />
</form>
</body>
</html>
