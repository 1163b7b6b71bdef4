<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.EmailTemplatesProperties" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidContent" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:DropDownList ID="ddlOwner" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="labelFullAccess" runat="server" />
<asp:DropDownList ID="fieldFullAccess" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="labelReadAccess" runat="server" />
<asp:DropDownList ID="fieldReadAccess" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Table ID="Table9" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
</form>
</body>
</html>
