<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Content.StatusManager" %>
<!DOCTYPE html>
<html>
<body>
<form id="hiddenFrameForm" runat="server">
<input type="hidden" id="Command" runat="server" />
<input type="hidden" id="Param1" runat="server" />
<input type="hidden" id="Param2" runat="server" />
</form>
</body>
</html>
