<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.EmailTemplates" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="FavListsForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidRetrieveTemplate" runat="server" />
<input type="hidden" id="hidContent" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="EmailTemplateBox" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:CheckBox ID="ckRetrieve" runat="server" OnCheckedChanged="ckRetrieve_CheckedChanged" AutoPostBack="true" />
<asp:Table ID="Table6" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Table ID="Table8" runat="server" />
<asp:Table ID="Table7" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="SaveButton" runat="server" />
<asp:Button ID="RetrieveButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
