<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.RecGroupConfirm" %>
<!DOCTYPE html>
<html>
<head><title>Recurring group appointment</title></head>
<body>
<form id="RecGroupConfirmForm" runat="server">
<asp:CheckBoxList ID="chkList" runat="server" />
<asp:ImageButton ID="btnOk" runat="server" />
<asp:ImageButton ID="btnCancel" runat="server" />
</form>
</body>
</html>
