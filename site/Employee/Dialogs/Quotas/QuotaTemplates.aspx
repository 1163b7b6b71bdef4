<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Quotas.QuotaTemplates" %>
<!DOCTYPE html>
<html>
<head><title>Quota templates</title>
<script type="text/javascript">
// The template dialog opens in a window of its own: the button's click gets no answer yet and posts nothing; once the
// dialog answers (dialogDone), the same click runs again and gets that answer, as from a modal dialog.
var dialogAnswer;
if (!window.showModalDialog) window.showModalDialog = function (url) {
  var answer = dialogAnswer, source = window.event && window.event.currentTarget;
  dialogAnswer = undefined;
  if (answer !== undefined) return answer;
  window.dialogDone = function (value) { window.dialogDone = null; dialogAnswer = value; if (source) source.click(); };
  window.open(url, '_blank', 'width=520,height=640,resizable=yes,scrollbars=yes');
};
function dialogWH_IE(w, h) { return 'dialogWidth:' + w + 'px;dialogHeight:' + h + 'px'; }
// the selected template's access (its key's prefix FULL, READ or NOAC) and the page's mode ('0' views) give the buttons that act on it
function controlReadAccess(mode) {
  var key = document.getElementById('TemplateBox').value;
  document.getElementById('PropertiesButton').disabled = key == '' || key.indexOf('NOAC') == 0;
  document.getElementById('DeleteButton').disabled = mode == '0' || key.indexOf('FULL') != 0;
}
function OnDeleteButtonClick() { return confirm(JSS_MsgDelConfirm); }
</script>
</head>
<body>
<form id="QuotaTemplatesForm" runat="server">
<asp:Table ID="Table2" runat="server" /><asp:Table ID="Table3" runat="server" /><asp:Table ID="Table4" runat="server" />
<asp:Label ID="Label1" runat="server" /><br />
<asp:ListBox ID="TemplateBox" runat="server" Rows="8" /><br />
<asp:Table ID="Table6" runat="server" /><asp:Table ID="Table7" runat="server" /><asp:Table ID="Table8" runat="server" />
<asp:Label ID="Label4" runat="server" /><br />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
