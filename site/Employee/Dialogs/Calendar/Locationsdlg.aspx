<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.LocationsDlg" %>
<!DOCTYPE html>
<html>
<head><title>Location</title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox ID="newLocation" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
