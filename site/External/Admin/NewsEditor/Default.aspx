<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Admin.NewsEditor" %>
<%@ Register TagPrefix="mx" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title></head>
<body onload="SetAlertsVisible();">
<form id="Form1" runat="server">
<input type="hidden" id="currMode" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:Table ID="Table1" runat="server">
  <asp:TableRow><asp:TableCell><%= interfaceStringHeadline %></asp:TableCell><asp:TableCell>
    <asp:TextBox ID="txtHeadline" runat="server" Columns="60" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtHeadline" Text="*" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringAbstract %></asp:TableCell><asp:TableCell>
    <asp:TextBox ID="txtAbstract" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAbstract" Text="*" />
    <asp:CustomValidator ID="AbstractValidator" runat="server" ControlToValidate="txtAbstract" Text="*" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringStory %></asp:TableCell><asp:TableCell>
    <asp:TextBox ID="txtStory" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtStory" Text="*" />
    <asp:CustomValidator ID="StoryValidator" runat="server" ControlToValidate="txtStory" Text="*" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringStoryType %></asp:TableCell><asp:TableCell>
    <asp:RadioButtonList ID="rblStoryType" runat="server" RepeatDirection="Horizontal" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringImportant %></asp:TableCell><asp:TableCell>
    <asp:DropDownList ID="cmbImportance" runat="server" onchange="SetAlertsVisible();" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringTopic %></asp:TableCell><asp:TableCell>
    <asp:CheckBoxList ID="ckblTopics" runat="server" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell><%= interfaceStringReleaseDate %></asp:TableCell><asp:TableCell>
    <mx:MaxDatePicker ID="txtDate" runat="server" />
    <asp:Label ID="lbReleaseDateError" runat="server" />
  </asp:TableCell></asp:TableRow>
  <asp:TableRow><asp:TableCell /><asp:TableCell ID="chkAlertsCell">
    <asp:CheckBox ID="chkAlerts" runat="server" />
  </asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Button ID="btnSave" runat="server" />
<asp:Button ID="btnCancel" runat="server" CausesValidation="false" />
</asp:Panel>
</form>
</body>
</html>
