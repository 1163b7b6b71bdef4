<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_DrawMap" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
function window_close(url) { if (url) window.open(url); window.close(); }
function EnableCurrentAddress() {}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblTypeOfMapHeader" runat="server" />
<asp:RadioButtonList ID="rbListMapType" runat="server"><asp:ListItem Value="0" Selected="True" /><asp:ListItem Value="1" /><asp:ListItem Value="2" /></asp:RadioButtonList>
<asp:Label ID="lblSelectedAddress" runat="server" /><br />
<asp:Label ID="lblSelectedAddressStreet" runat="server" /> <asp:TextBox ID="SelectedAddressStreet" runat="server" /><br />
<asp:Label ID="lblSelectedAddressCity" runat="server" /> <asp:TextBox ID="SelectedAddressCity" runat="server" /><br />
<asp:Label ID="lblSelectedAddressState" runat="server" /> <asp:TextBox ID="SelectedAddressState" runat="server" /><br />
<asp:Label ID="lblSelectedAddressZip" runat="server" /> <asp:TextBox ID="SelectedAddressZip" runat="server" /><br />
<asp:Label ID="lblSelectedAddressCountry" runat="server" /> <asp:TextBox ID="SelectedAddressCountry" runat="server" /><br />
<asp:Label ID="lblCurrentAddress" runat="server" /><br />
<asp:Label ID="lblCurrentAddressStreet" runat="server" /> <asp:TextBox ID="CurrentAddressStreet" runat="server" /><br />
<asp:Label ID="lblCurrentAddressCity" runat="server" /> <asp:TextBox ID="CurrentAddressCity" runat="server" /><br />
<asp:Label ID="lblCurrentAddressState" runat="server" /> <asp:TextBox ID="CurrentAddressState" runat="server" /><br />
<asp:Label ID="lblCurrentAddressZip" runat="server" /> <asp:TextBox ID="CurrentAddressZip" runat="server" /><br />
<asp:Label ID="lblCurrentAddressCountry" runat="server" /> <asp:TextBox ID="CurrentAddressCountry" runat="server" /><br />
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" /> <asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
