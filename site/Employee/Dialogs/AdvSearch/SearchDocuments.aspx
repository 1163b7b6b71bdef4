<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SearchDocuments" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title>
<script type="text/javascript">function window_close(r) { if (r && window.opener) window.opener.location.reload(); window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelDocumentSearch" runat="server">
  <div><%= interfaceStringTextInDoc %></div>
  <asp:TextBox ID="txtText" runat="server" />
  <div><%= interfaceStringName %></div>
  <asp:TextBox ID="txtDocName" runat="server" />
  <div><%= interfaceStringCategory %></div>
  <asp:DropDownList ID="cmbDocCategory" runat="server" />
  <div><%= interfaceStringCreator %></div>
  <asp:DropDownList ID="cmbCreator" runat="server" />
  <div><%= interfaceStringOwner %></div>
  <asp:DropDownList ID="cmbOwner" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="DateRangeRow" runat="server" /></asp:Table>
  <div><%= interfaceStringFrom %></div>
  <vw:MaxDatePicker ID="txtFromDate" runat="server" />
  <div><%= interfaceStringUntil %></div>
  <vw:MaxDatePicker ID="txtUntilDate" runat="server" />
  <asp:CheckBox ID="chkSearchAllDates" runat="server" />
  <asp:Table runat="server"><asp:TableRow ID="SizeRow" runat="server" /></asp:Table>
  <div><%= interfaceStringSizeLargerThan %></div>
  <asp:TextBox ID="txtMinSize" runat="server" />
  <div><%= interfaceStringFindMatching %></div>
  <asp:CheckBoxList ID="cklistTypes" runat="server" />
  <div><%= interfaceStringModifiyCurrList %></div>
  <asp:RadioButtonList ID="ModifyCurrentListOptions" runat="server" />
  <asp:Table ID="Table5" runat="server" />
  <div><%= interfaceStringLeadOptions %></div>
  <asp:RadioButtonList ID="rbLeadsOptions" runat="server" />
  <asp:Table ID="LeadsOptionsTable" runat="server" />
  <asp:Button ID="btnOK" runat="server" />
  <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
  <asp:Table ID="Table1" runat="server" />
</asp:Panel>
</form>
</body>
</html>
