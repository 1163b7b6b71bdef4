<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.ResolveCase" %>
<!DOCTYPE html>
<html>
<head><title>ResolveCase</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="caseNumber" runat="server" />
<asp:Label ID="clientName" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="assignedTo" runat="server" />
<asp:Label ID="resolvedBy" runat="server" />
<asp:Label ID="resolutionDate" runat="server" />
<asp:DropDownList ID="statusList" runat="server" />
<asp:DropDownList ID="billingType" runat="server" />
<asp:TextBox ID="billableTime" runat="server" />
<asp:TextBox ID="billingRate" runat="server" />
<asp:TextBox ID="caseFee" runat="server" />
<asp:TextBox ID="resolutionDetails" runat="server" TextMode="MultiLine" />
<asp:CheckBox ID="createDraftArticle" runat="server" />
<asp:CheckBox ID="useArticle" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="articleNumber" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="articleTitle" runat="server" />
<asp:Button ID="BrowseButton" runat="server" />
<asp:Button ID="DetailsButton" runat="server" />
<asp:CheckBoxList ID="actionsList" runat="server">
  <asp:ListItem>Notify the assignee by e-mail</asp:ListItem>
  <asp:ListItem>Notify the case owner by e-mail</asp:ListItem>
</asp:CheckBoxList>
<asp:CheckBoxList ID="attachmentsList" runat="server" />
</form>
</body>
</html>
