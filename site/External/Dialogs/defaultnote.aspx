<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.DefaultNoteDlg" %>
<!DOCTYPE html>
<html>
<head><title>Default Note</title></head>
<body>
<form id="Form1" runat="server">
<asp:TextBox ID="noteText" runat="server" TextMode="MultiLine" Rows="10" Columns="70" />
<div><asp:Label ID="NotePropertiesLabel" runat="server" /></div>
<asp:Label ID="OwnerLabel" runat="server" /> <asp:DropDownList ID="OwnerDropdown" runat="server" />
<asp:Label ID="CategoryLabel" runat="server" /> <asp:DropDownList ID="CategoryDropdown" runat="server" />
<asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
