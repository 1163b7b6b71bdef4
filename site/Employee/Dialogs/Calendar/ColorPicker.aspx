<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.ColorPicker" %>
<!DOCTYPE html>
<html>
<head><title>Colour</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="ColorSelection" runat="server" />
<asp:Label ID="label" runat="server" />
<asp:Table ID="colorTable" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
