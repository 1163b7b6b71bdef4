<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.TabDialogFrame" %>
<!DOCTYPE html>
<html>
<head><title id="PageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<p><%= interfaceStringLoading %></p>
</form>
</body>
</html>
