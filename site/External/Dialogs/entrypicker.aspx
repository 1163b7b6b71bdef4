<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EntryPicker" %>
<!DOCTYPE html>
<html>
<head><title>Entry Picker</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="currentKey" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
