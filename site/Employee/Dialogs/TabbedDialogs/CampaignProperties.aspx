<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.CampaignProperties" %>
<!DOCTYPE html>
<html>
<head><title>Campaign properties</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="lblBasicProps" runat="server" />
<asp:Label ID="lblType" runat="server" />
<asp:TextBox ID="txtType" runat="server" />
<asp:Label ID="lblID" runat="server" />
<asp:TextBox ID="txtID" runat="server" />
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
