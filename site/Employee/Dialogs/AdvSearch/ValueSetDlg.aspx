<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AdvSearch.ValueSetDlg" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Values</title><script type="text/javascript" src="../Dialogs.js"></script>
<script type="text/javascript">
// the server's OK closes with window_close(): the values are in the session
function window_close() { window.returnValue = '1'; window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="EntryPickerResult" runat="server" />
<input type="hidden" id="hidPrevDateSel" runat="server" />
<asp:Panel ID="panDateHeader" runat="server">
  <asp:Label ID="lblFldNameTitle" runat="server" />
  <asp:Label ID="FieldName" runat="server" />
  <asp:RadioButton ID="rbRollingDate" runat="server" GroupName="panDateHeader" />
  <asp:DropDownList ID="ddlRollingDate" runat="server" />
  <asp:RadioButton ID="rbSpecifiedDate" runat="server" GroupName="panDateHeader" />
</asp:Panel>
<input type="hidden" id="hidDateValueFrom" runat="server" />
<input type="hidden" id="hidDateValueTo" runat="server" />
<asp:Panel ID="panSep" runat="server">
  <asp:Label ID="lblEnterOrChangeValues" runat="server" />
  <asp:Label ID="LabelFrom" runat="server" />
  <asp:TextBox ID="TextValueFrom" runat="server" />
  <vw:MaxDatePicker ID="TextDateValueFrom" runat="server" />
  <asp:Button ID="EntryPickerButton" runat="server" />
  <asp:PlaceHolder ID="EntryPickerButtonPlaceHolder" runat="server" />
  <asp:Label ID="LabelTo" runat="server" />
  <asp:TextBox ID="TextValueTo" runat="server" />
  <vw:MaxDatePicker ID="TextDateValueTo" runat="server" />
  <div id="divItems" runat="server"></div>
</asp:Panel>
<asp:Panel ID="Panel1" runat="server">
  <asp:RadioButtonList ID="SearchConditions" runat="server" />
</asp:Panel>
<div id="divCond" runat="server"></div>
<asp:Button ID="ActionAdd" runat="server" OnClick="ActionAdd_Click" />
<asp:Button ID="ActionChange" runat="server" OnClick="ActionChange_Click" />
<asp:Button ID="ActionRemove" runat="server" OnClick="ActionRemove_Click" />
<asp:ListBox ID="ValuesList" runat="server" />
<asp:CheckBox ID="ckSearchNoVal" runat="server" OnCheckedChanged="ckSearchNoVal_CheckedChanged" AutoPostBack="true" />
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_Click" />
<asp:Button ID="CancelButton" runat="server" OnClick="CancelButton_Click" />
</form>
</body>
</html>
