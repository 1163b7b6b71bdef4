<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Calendar.EditList" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="ColorSelection" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<mu:MultiUserControl ID="usersAvailable" runat="server" />
<asp:Button ID="usersAdd" runat="server" />
<asp:Button ID="usersRemove" runat="server" />
<asp:Button ID="usersSetColor" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:ListBox ID="usersSelected" runat="server" SelectionMode="Multiple" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:ListBox ID="locresAvailable" runat="server" SelectionMode="Multiple" />
<asp:Button ID="locresAdd" runat="server" />
<asp:Button ID="locresRemove" runat="server" />
<asp:Button ID="locresSetColor" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:ListBox ID="locresSelected" runat="server" SelectionMode="Multiple" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
