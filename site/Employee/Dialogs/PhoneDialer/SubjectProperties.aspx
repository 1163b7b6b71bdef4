<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.PhoneDialer.SubjectProperties" %>
<!DOCTYPE html>
<html>
<head><title>Subject</title>
<script type="text/javascript">
function window_close(v) { if (window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<asp:Panel ID="panelAddMod" runat="server">
<asp:Table ID="Table1" runat="server">
<asp:TableRow><asp:TableCell ID="tcDetails" runat="server" ColumnSpan="2" /></asp:TableRow>
<asp:TableRow><asp:TableCell><asp:Label ID="lblItem" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="txtItem" runat="server" MaxLength="64" /></asp:TableCell></asp:TableRow>
<asp:TableRow><asp:TableCell ID="TableCell1" runat="server"><asp:Label ID="lblCreator" runat="server" /></asp:TableCell><asp:TableCell><asp:TextBox ID="txtCreator" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
<asp:TableRow><asp:TableCell><asp:Label ID="lblRequestedBy" runat="server" /></asp:TableCell><asp:TableCell ID="TableCell5" runat="server"><asp:DropDownList ID="ddlRequestedBy" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Panel ID="panelProp" runat="server" Visible="false">
<asp:Table ID="Table2" runat="server">
<asp:TableRow><asp:TableCell ID="tcCreationDetails" runat="server" ColumnSpan="2" /></asp:TableRow>
<asp:TableRow><asp:TableCell ID="TableCell2" runat="server"><asp:Label ID="lblDateCreated" runat="server" /></asp:TableCell><asp:TableCell ID="TableCell6" runat="server"><asp:TextBox ID="txtDateCreated" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
<asp:TableRow><asp:TableCell ID="TableCell3" runat="server"><asp:Label ID="lblTimeCreated" runat="server" /></asp:TableCell><asp:TableCell ID="TableCell7" runat="server"><asp:TextBox ID="txtTimeCreated" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
<asp:TableRow><asp:TableCell ID="TableCell4" runat="server"><asp:Label ID="lblCreator2" runat="server" /></asp:TableCell><asp:TableCell ID="TableCell8" runat="server"><asp:TextBox ID="txtCreator2" runat="server" ReadOnly="true" /></asp:TableCell></asp:TableRow>
</asp:Table>
</asp:Panel>
<asp:Button ID="btnOK" runat="server" /> <asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
