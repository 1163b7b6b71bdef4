<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Quotas.QuotaTemplates" %>
<!DOCTYPE html>
<html>
<head><title>Quota templates</title></head>
<body>
<form id="QuotaTemplatesForm" runat="server">
<asp:Table ID="Table2" runat="server" /><asp:Table ID="Table3" runat="server" /><asp:Table ID="Table4" runat="server" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:ListBox ID="TemplateBox" runat="server" Rows="8" /><br />
<asp:Table ID="Table6" runat="server" /><asp:Table ID="Table7" runat="server" /><asp:Table ID="Table8" runat="server" />
<asp:Label ID="Label4" runat="server" /><br />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
