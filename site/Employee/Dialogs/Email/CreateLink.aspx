<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.CreateLink" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:DropDownList ID="ddlType" runat="server" />
<asp:TextBox ID="txtURL" runat="server" />
<asp:TextBox ID="txtText" runat="server" />
<asp:TextBox ID="txtTooltip" runat="server" />
<asp:DropDownList ID="ddlTarget" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
