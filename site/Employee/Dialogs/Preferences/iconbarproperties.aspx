<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Preferences.IconBarProperties" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<asp:HiddenField ID="hidSelectedSection" runat="server" />
<asp:HiddenField ID="hidFirstItem" runat="server" />
<asp:HiddenField ID="hidLastItem" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:CheckBoxList ID="cklSections" runat="server" />
<p><asp:Button ID="btnMoveUp" runat="server" Text="Up" /> <asp:Button ID="btnMoveDown" runat="server" Text="Down" /></p>
<p><asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" /></p>
</form>
</body>
</html>
