<%@ Page Language="C#" AutoEventWireup="false" Inherits="Campaigns.Redirect" %>
<!DOCTYPE html>
<html>
<body>
<asp:Label ID="MessageText" runat="server" />
</body>
</html>
