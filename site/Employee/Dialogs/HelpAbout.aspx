<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.HelpAbout" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function DisableCustomization() { document.getElementById('bCustomizationOn').value = '1'; }
function closeCustom() { window.close(); }
</script>
</head>
<body>
<form id="MxAbout" runat="server">
<asp:Image ID="imgValraria" runat="server" ImageUrl="../images/spacer.gif" />
<asp:Label ID="lblHeader" runat="server" />
<asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /><br />
<asp:Label ID="lblAddress" runat="server" />
<asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine" Rows="5" Columns="60" />
<asp:PlaceHolder ID="phWeb" runat="server" />
<input type="hidden" id="bCustomizationOn" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</form>
</body>
</html>
