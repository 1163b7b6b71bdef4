<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Search_AbNameSearch" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblLastName" runat="server" />
<asp:TextBox ID="txtLastName" runat="server" />
<asp:Label ID="lblCompanyName" runat="server" />
<asp:TextBox ID="txtCompanyName" runat="server" />
<asp:Label ID="lblPhoneNumbers" runat="server" />
<asp:TextBox ID="txtPhoneNumbers" runat="server" />
<asp:Label ID="lblEmailAddresses" runat="server" />
<asp:TextBox ID="txtEmailAddresses" runat="server" />
<asp:Label ID="lblLastModified" runat="server" />
<asp:DropDownList ID="ddlLastModified" runat="server" />
<asp:Label ID="lblAbEntryType" runat="server" />
<asp:CheckBoxList ID="cblAbEntryType" runat="server" />
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
