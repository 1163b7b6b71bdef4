<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.AdvSearch.ValueSetDlg" %>
<!DOCTYPE html>
<html>
<head><title>ValueSetDlg</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="Form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
  <asp:Label ID="FieldName" runat="server" />
  <asp:Label ID="LabelFrom" runat="server" />
  <asp:TextBox ID="TextValueFrom" runat="server" />
  <asp:PlaceHolder ID="phCalBtnFrom" runat="server" />
  <asp:Label ID="LabelTo" runat="server" />
  <asp:TextBox ID="TextValueTo" runat="server" />
  <asp:PlaceHolder ID="phCalBtnTo" runat="server" />
  <asp:RadioButtonList ID="SearchConditions" runat="server" />
</asp:Panel>
<asp:Button ID="ActionAdd" runat="server" />
<asp:Button ID="ActionChange" runat="server" />
<asp:Button ID="ActionRemove" runat="server" />
<asp:ListBox ID="ValuesList" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
