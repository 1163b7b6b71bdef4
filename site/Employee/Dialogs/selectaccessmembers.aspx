<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_SelFullReadAccess" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="hidFirstTimeLoadForDialog" runat="server" />
<asp:HiddenField ID="hidSelTreeNodeValue" runat="server" />
<asp:HiddenField ID="hidGlobalEditMode" runat="server" />
<table>
<tr>
  <td><asp:Label ID="lblAvaMemTitle" runat="server" /><br />
    <mu:MultiUserControl ID="userList" runat="server" OnSelectedNodeChanged="userList_SelectedNodeChanged" /></td>
  <td><asp:Button ID="AssignButton" runat="server" Text="&gt;&gt;" OnClick="AssignButton_OnClick" /><br />
    <asp:Button ID="UnassignButton" runat="server" Text="&lt;&lt;" OnClick="UnassignButton_OnClick" /></td>
  <td><asp:Label ID="lblSelMemTitle" runat="server" /><br />
    <div id="divMembers" runat="server"><mg:MaxGrid2 ID="mgdMembers" runat="server" /></div></td>
</tr>
</table>
<asp:Label ID="lblPerm4MemsTitle" runat="server" />
<table id="tblPermissions" runat="server">
<tr><td><asp:Label ID="lblFullAccessText" runat="server" /></td><td><asp:Label ID="lblReadAccessText" runat="server" /></td></tr>
</table>
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
<asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
