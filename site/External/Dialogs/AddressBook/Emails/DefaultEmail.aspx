<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AddressBook.Emails.DefaultEmail" %>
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
<span id="pageTitle" runat="server"></span>
<asp:Label ID="labelTitle" runat="server" />
<asp:RadioButtonList ID="cblEmails" runat="server"><asp:ListItem /><asp:ListItem /><asp:ListItem /></asp:RadioButtonList>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
