<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.WAbout.WAboutDetails" %>
<!DOCTYPE html>
<html>
<head><title>Whereabouts</title>
<script type="text/javascript">
function emergencyExit() { window.location.href = '../../Default.aspx'; }
</script>
</head>
<body>
<form id="wAboutDetailsForm" runat="server">
<p><asp:Label ID="userName" runat="server" /></p>
<asp:RadioButtonList ID="status" runat="server" AutoPostBack="true">
  <asp:ListItem Value="0" Text="Automatic" />
  <asp:ListItem Value="1" Text="In" />
  <asp:ListItem Value="2" Text="Out" />
</asp:RadioButtonList>
<asp:TextBox ID="remarks" runat="server" />
<asp:Button ID="OkButton" runat="server" Text="OK" />
<asp:Button ID="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
