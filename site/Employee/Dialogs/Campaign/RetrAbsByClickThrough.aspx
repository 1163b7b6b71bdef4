<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Campaign_RetrAbsByClickThrough" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblFilterTitle" runat="server" />
<asp:CheckBoxList ID="cklFilter" runat="server" />
<asp:CheckBox ID="ckShowUrl" runat="server" AutoPostBack="true" OnCheckedChanged="ckShowUrl_CheckedChanged" />
<asp:Button ID="btnOK" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
