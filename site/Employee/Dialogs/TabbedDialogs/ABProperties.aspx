<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.ABProperties" %>
<!DOCTYPE html>
<html>
<head><title>Properties</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Label ID="labelBasicTitle" runat="server" />
<asp:Label ID="labelType" runat="server" />
<asp:TextBox ID="fieldType" runat="server" />
<asp:Label ID="labelIDentification" runat="server" />
<asp:TextBox ID="fieldIDentification" runat="server" />
<asp:Label ID="labelCreationTitle" runat="server" />
<asp:Label ID="labelDateCreated" runat="server" />
<asp:TextBox ID="fieldDateCreated" runat="server" />
<asp:Label ID="labelTimeCreated" runat="server" />
<asp:TextBox ID="fieldTimeCreated" runat="server" />
<asp:Label ID="labelCreator" runat="server" />
<asp:TextBox ID="fieldCreator" runat="server" />
<asp:Label ID="labelLastModificationTitle" runat="server" />
<asp:Label ID="labelDateModified" runat="server" />
<asp:TextBox ID="fieldDateModified" runat="server" />
<asp:Label ID="labelTimeModified" runat="server" />
<asp:TextBox ID="fieldTimeModified" runat="server" />
<asp:Label ID="labelModifiedBy" runat="server" />
<asp:TextBox ID="fieldModifiedBy" runat="server" />
<asp:Button ID="btnClose" runat="server" />
</form>
</body>
</html>
