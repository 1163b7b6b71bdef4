<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Content.IndicatorStyle" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Style</title><script type="text/javascript" src="../Scripts/Dashboard.js"></script></head>
<body>
<form id="IndicatorStyleForm" runat="server">
<input type="hidden" id="hidSelectedImgFilename" runat="server" />
<asp:PlaceHolder ID="phImages" runat="server" />
</form>
</body>
</html>
