<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_Activities_ActionPlanListFilter" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="DateFilterLabel" runat="server" /><br />
<asp:Label ID="DateFilterFromLabel" runat="server" /> <asp:TextBox ID="DateFilterFromText" runat="server" />
<asp:Label ID="DateFilterUntilLabel" runat="server" /> <asp:TextBox ID="DateFilterUntilText" runat="server" /><br />
<asp:Label ID="ModulesFilterLabel" runat="server" /> <asp:CheckBoxList ID="ModulesFilterCheckboxList" runat="server" /><br />
<asp:Label ID="UserSelectorLabel" runat="server" /> <asp:ListBox ID="UserSelector" runat="server" SelectionMode="Multiple" Rows="8" /><br />
<asp:Button ID="btnOk" runat="server" OnClick="OnOkClick" /> <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
