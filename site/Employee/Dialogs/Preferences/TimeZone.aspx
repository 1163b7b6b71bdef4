<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Preferences_TimeZone" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblHeaderText" runat="server" /></h3>
<p><asp:Label ID="lblTimeZone" runat="server" /> <asp:DropDownList ID="ddlTimeZone" runat="server" /></p>
<p><asp:CheckBox ID="ckAutoAdjust" runat="server" /></p>
<asp:Button ID="btnContinue" runat="server" OnClick="btnContinue_Click" />
</form>
</body>
</html>
