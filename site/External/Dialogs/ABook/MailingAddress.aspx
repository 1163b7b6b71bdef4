<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ABook.MailingAddress" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
// The dialog's answer (its window.returnValue, set as it closes) goes to the dialogDone of the window that opened it.
window.addEventListener('pagehide', function () { if (window.returnValue !== undefined && window.opener && window.opener.dialogDone) window.opener.dialogDone(window.returnValue); });
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="DescriptionLabel" runat="server" />
<asp:TextBox ID="DescriptionTextbox" runat="server" />
<asp:Label ID="Address1Label" runat="server" />
<asp:TextBox ID="Address1Textbox" runat="server" />
<asp:Label ID="Address2Label" runat="server" />
<asp:TextBox ID="Address2Textbox" runat="server" />
<asp:Label ID="CityLabel" runat="server" />
<asp:TextBox ID="CityTextbox" runat="server" />
<asp:Label ID="StateLabel" runat="server" />
<asp:TextBox ID="StateTextbox" runat="server" />
<asp:Label ID="ZipLabel" runat="server" />
<asp:TextBox ID="ZipTextbox" runat="server" />
<asp:Label ID="CountryLabel" runat="server" />
<asp:TextBox ID="CountryTextbox" runat="server" />
<asp:Table ID="MainTable" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table ID="Table1" runat="server" />
</form>
</body>
</html>
