<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs_Search_OppNameSearch" %>
<!DOCTYPE html>
<html>
<head><title>Dialogs_Search_OppNameSearch</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblParent" runat="server" />
<asp:TextBox ID="txtParent" runat="server" />
<asp:Label ID="lblObjective" runat="server" />
<asp:TextBox ID="txtObjective" runat="server" />
<asp:Label ID="lblStatus" runat="server" />
<asp:DropDownList ID="ddlStatus" runat="server" />
<asp:Label ID="lblSalesTeam" runat="server" />
<asp:DropDownList ID="ddlSalesTeam" runat="server" />
<asp:Label ID="lblLeader" runat="server" />
<asp:DropDownList ID="ddlLeader" runat="server" />
<asp:Label ID="lblCloseDate" runat="server" />
<asp:DropDownList ID="ddlCloseDate" runat="server" />
<asp:Label ID="lblCreator" runat="server" />
<asp:DropDownList ID="ddlCreator" runat="server" />
<asp:Label ID="lblCreationDate" runat="server" />
<asp:DropDownList ID="ddlCreationDate" runat="server" />
<asp:Label ID="lblLastModifyDate" runat="server" />
<asp:DropDownList ID="ddlLastModifyDate" runat="server" />
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
