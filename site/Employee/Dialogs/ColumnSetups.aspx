<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.ColumnSetups" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">
var propDialogParams = 'dialogWidth:640px;dialogHeight:560px;resizable:yes';
// The properties dialog (Add, Properties, Save) opens in a window of its own: the button's click gets no answer yet and posts
// nothing; once that window is closed, the same click runs again and gets an answer, so the page posts back and lists the setups.
var dialogAnswer;
if (!window.showModalDialog) window.showModalDialog = function (url) {
  var answer = dialogAnswer, source = window.event && window.event.currentTarget;
  dialogAnswer = undefined;
  if (answer !== undefined) return answer;
  var w = window.open(url, '_blank', 'width=640,height=560,resizable=yes,scrollbars=yes'), t = setInterval(function () { if (w.closed) { clearInterval(t); dialogAnswer = ''; if (source) source.click(); } }, 500);
};
// A setup's key (Use now) or "" (Close after a change): the grid that opened the dialog reads its column setups again.
function window_close(v) { if (v != 'canceled' && v != 'exception' && v != 'sessionexpired' && window.opener && window.opener.refreshColumnSetup) window.opener.refreshColumnSetup(); window.close(); }
// A setup the user may only read (its key starts with READ) cannot be deleted.
function controlReadAccess() { document.getElementById('DeleteButton').disabled = document.getElementById('cbColumnSetups').value.indexOf('READ') == 0; }
</script></head>
<body>
<form id="FavListsForm" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ListBox ID="cbColumnSetups" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Button ID="AddButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="SaveButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="RetrieveButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
