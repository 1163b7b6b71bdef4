<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.SearchNotes" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title>
<script type="text/javascript">function window_close(r) { if (r && window.opener) window.opener.location.reload(); window.close(); }</script></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="panelNoteSearch" runat="server">
  <div><%= interfaceStringTextSearch %></div>
  <asp:TextBox ID="txtText" runat="server" />
  <asp:CheckBox ID="chkFullText" runat="server" />
  <div><%= interfaceStringCreator %></div>
  <asp:DropDownList ID="cmbCreator" runat="server" />
  <div><%= interfaceStringFullAccess %></div>
  <asp:DropDownList ID="cmbOwner" runat="server" />
  <div><%= interfaceStringFrom %></div>
  <vw:MaxDatePicker ID="txtFromDate" runat="server" />
  <div><%= interfaceStringUnitl %></div>
  <vw:MaxDatePicker ID="txtUntilDate" runat="server" />
  <asp:CheckBox ID="chkSearchAllDates" runat="server" />
  <asp:CheckBox ID="chkManualNote" runat="server" />
  <asp:DropDownList ID="cmbCategory" runat="server" />
  <div><%= interfaceStringType %></div>
  <asp:CheckBoxList ID="cklistNoteTypes" runat="server" />
  <div><%= interfaceStringFindMatching %></div>
  <asp:CheckBoxList ID="cklistTypes" runat="server" />
  <div><%= interfaceStringModifyCurrEntryList %></div>
  <asp:RadioButtonList ID="ModifyCurrentListOptions" runat="server" />
  <div><%= interfaceStringLeadsOptions %></div>
  <asp:RadioButtonList ID="rbLeadsOptions" runat="server" />
  <table><tr><td id="LeadsOptionsTable" runat="server"></td></tr></table>
  <asp:Button ID="btnOK" runat="server" />
  <asp:Button ID="btnCancel" runat="server" OnClientClick="window.close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
