<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.ColumnSetupProperties" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Column Setup Properties</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
function callMergeFieldDlg(wm) { window.open('SelectMergeFieldsDlg.aspx?ownertype=' + wm, '_blank', 'width=420,height=520,resizable=yes'); }
function mergeFieldChosen(v) { var t = document.getElementById('txtTemplate'); if (v && t) t.value += '[' + v + ']'; }
</script></head>
<body>
<form id="ColumnSetupsProperties" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Panel ID="panelEdit" runat="server">
  <asp:Label ID="Label1" runat="server" />
  <asp:Label ID="Label2" runat="server" />
  <asp:TextBox ID="txtName" runat="server" />
  <asp:Label ID="Label3" runat="server" />
  <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
  <asp:Table ID="Table1" runat="server" />
  <asp:Table ID="Table4" runat="server" />
  <asp:Label ID="Label5" runat="server" />
  <asp:Label ID="Label4" runat="server" />
  <asp:DropDownList ID="ddlOwner" runat="server" />
  <asp:Table ID="Table3" runat="server" />
  <asp:Table ID="Table9" runat="server" />
  <asp:Label ID="Label6" runat="server" />
  <asp:Button ID="btnTabEdit" runat="server" />
  <asp:Button ID="btnTabPreview" runat="server" />
  <asp:Label ID="Label8" runat="server" />
  <asp:Label ID="Label7" runat="server" />
  <asp:ImageButton ID="MoveUpButton" runat="server" />
  <asp:ImageButton ID="MoveDownButton" runat="server" />
  <asp:Table ID="Table11" runat="server" />
  <asp:ListBox ID="cbColumnList" runat="server" />
  <asp:Button ID="AddButton" runat="server" />
  <asp:Button ID="DeleteButton" runat="server" />
  <asp:Label ID="Label9" runat="server" />
  <asp:Button ID="MergeButton" runat="server" />
  <asp:TextBox ID="txtTemplate" runat="server" />
  <asp:Label ID="Label10" runat="server" />
  <asp:TextBox ID="txtHeader" runat="server" />
  <asp:Label ID="Label11" runat="server" />
  <asp:TextBox ID="txtWidth" runat="server" />
  <asp:Table ID="Table8" runat="server" />
  <asp:Table ID="Table7" runat="server" />
</asp:Panel>
<asp:Panel ID="panelPreview" runat="server">
  <vw:MaxGridBase ID="previewGrid" runat="server" />
  <div id="gridframe" runat="server"></div>
</asp:Panel>
<asp:Panel ID="panelMain" runat="server">
</asp:Panel>
<asp:Table ID="Table6" runat="server" />
<asp:Table ID="Table5" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
</form>
</body>
</html>
