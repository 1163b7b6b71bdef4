<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Email_SaveToABook" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Save to Address Book</title><script type="text/javascript" src="../Dialogs.js"></script><script type="text/javascript">
function validateInput(n) { return true; }
</script></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server">
</asp:Panel>
<asp:Panel ID="pnlAdd" runat="server">
  <asp:RadioButtonList ID="rbListAdd" runat="server"><asp:ListItem Value="Individual" /><asp:ListItem Value="Company" /><asp:ListItem Value="CompanyAndContact" /></asp:RadioButtonList>
</asp:Panel>
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
