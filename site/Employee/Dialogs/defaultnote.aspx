<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.DefaultNoteDlg" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ksp" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringPageTitle %></title>
<script type="text/javascript">function window_close() { window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidHtmlMode" runat="server" />
<input type="hidden" id="hidMarkImportant" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %> <%= interfaceStringExpireReason %></asp:Panel>
<ked:UltimateEditor ID="UltimateEditor1" runat="server" Rows="10" Columns="70" />
<ksp:UltimateSpell ID="UltimateSpell" runat="server" />
<div><asp:Label ID="NotePropertiesLabel" runat="server" /></div>
<table>
<tr id="row1" runat="server"><td><asp:Label ID="OwnerLabel" runat="server" /></td><td><asp:DropDownList ID="OwnerDropdown" runat="server" /></td></tr>
<tr><td><asp:Label ID="ReadAccessLabel" runat="server" /></td><td><asp:DropDownList ID="ReadAccessDropdown" runat="server" /></td></tr>
<tr><td><asp:Label ID="CategoryLabel" runat="server" /></td><td><asp:DropDownList ID="CategoryDropdown" runat="server" /></td></tr>
<tr><td id="buttons" runat="server" colspan="2"><asp:Button ID="btnOk" runat="server" /> <asp:Button ID="btnCancel" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
