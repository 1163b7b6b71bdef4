<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.HelpAbout" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function DisableCustomization() { document.getElementById('bCustomizationOn').value = '1'; }
</script>
</head>
<body>
<form id="MxAbout" runat="server">
<input type="hidden" id="bCustomizationOn" runat="server" />
<p><asp:Image ID="imgValraria" runat="server" /></p>
<p><asp:Label ID="lblHeader" runat="server" /></p>
<asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" Rows="9" Columns="60" />
<p><asp:Label ID="lblAddress" runat="server" /></p>
<asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" Rows="5" Columns="60" />
<asp:PlaceHolder ID="phWeb" runat="server" />
<asp:Button ID="CloseButton" runat="server" Text="Close" />
</form>
</body>
</html>
