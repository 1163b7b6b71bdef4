<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_DbSizeWarning" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="formDBSizeWarning" runat="server">
<p><asp:Label ID="lblWarningMsg" runat="server" /></p>
<p><asp:Label ID="lblSuggestionHead" runat="server" /></p>
<asp:Table ID="tblItems" runat="server" />
<p><asp:Label ID="lblSuggestionFoot" runat="server" /></p>
<p><asp:CheckBox ID="chkNotAgain" runat="server" /></p>
<asp:Button ID="btnClose" runat="server" OnClick="btnClose_Click" />
</form>
</body>
</html>
