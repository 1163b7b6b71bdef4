<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneCallSaving" %>
<!DOCTYPE html>
<html>
<head><title>Phone Call</title>
<script type="text/javascript">
window.addEventListener('pagehide', function () { if (window.returnValue && window.opener && window.opener.onSaveTo) window.opener.onSaveTo(window.returnValue); });
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<asp:Label ID="lblInfo" runat="server" />
<asp:Panel ID="pnlSave" runat="server">
<asp:RadioButtonList ID="rbtnSaveTo" runat="server"><asp:ListItem Value="_INITENTRY" Selected="True" /><asp:ListItem Value="_CURRENTRY" /></asp:RadioButtonList>
</asp:Panel>
<asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
