<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.KeyValidator" %>
<!DOCTYPE html>
<html>
<head><title></title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="key" runat="server" />
<input type="hidden" id="callbackMethod" runat="server" />
<input type="hidden" id="thetype" runat="server" />
<asp:Button ID="submitter" runat="server" />
</form>
</body>
</html>
