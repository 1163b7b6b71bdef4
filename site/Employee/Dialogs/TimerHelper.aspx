<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TimerHelper" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
