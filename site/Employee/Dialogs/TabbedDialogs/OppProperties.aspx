<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.OppProperties" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="Form1" runat="server">
  <div><asp:Label ID="labelBasicProps" runat="server" /><%= interfaceStringBasic %></div>
  <div><asp:Label ID="labelIDentification" runat="server" /> <asp:TextBox ID="fieldIDentification" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelCreationTitle" runat="server" /><%= interfaceStringCreationDetails %></div>
  <div><asp:Label ID="labelDateCreated" runat="server" /> <asp:TextBox ID="fieldDateCreated" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelTimeCreated" runat="server" /> <asp:TextBox ID="fieldTimeCreated" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelCreator" runat="server" /> <asp:TextBox ID="fieldCreator" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelLastModificationTitle" runat="server" /><%= interfaceStringLastModify %></div>
  <div><asp:Label ID="labelDateModified" runat="server" /> <asp:TextBox ID="fieldDateModified" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelTimeModified" runat="server" /> <asp:TextBox ID="fieldTimeModified" runat="server" ReadOnly="true" /></div>
  <div><asp:Label ID="labelModifiedBy" runat="server" /> <asp:TextBox ID="fieldModifiedBy" runat="server" ReadOnly="true" /></div>
  <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
</form>
</body>
</html>
