<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.Quotas.SetMilestoneWeight" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title>
<script type="text/javascript">
// the weight given back (OK) or none (Cancel) goes to the quota dialog that opened this one
function window_close(weight) { if (window.opener && window.opener.dialogDone) window.opener.dialogDone(weight); window.close(); }
// a key typed into a number box: a digit, or the decimal separator once
function restrictInputForDouble(box, separator) {
  var e = window.event;
  if (!e) return true;
  var c = String.fromCharCode(e.which || e.keyCode);
  return (c >= '0' && c <= '9') || (c == separator && box.value.indexOf(separator) < 0);
}
</script>
</head>
<body>
<form id="WeightForm" runat="server">
<asp:Table ID="WeightTable" runat="server" />
<asp:Label ID="WeightLabel" runat="server" />
<asp:TextBox ID="WeightTextbox" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" Text="OK" />
<asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
