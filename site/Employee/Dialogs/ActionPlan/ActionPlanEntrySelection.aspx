<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanEntrySelection" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Entries</title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="TitleLabel" runat="server" />
<asp:Label ID="ListLabel" runat="server" />
<asp:RadioButtonList ID="EntrySelectionChoice" runat="server" />
<asp:Button ID="OKButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
