<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Logging" %>
<!DOCTYPE html>
<html>
<head>
<title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
// The page's start-up script (added by the code) is written for jQuery's $(fn) and the old
// showModalDialog; these stand-ins run it when neither is loaded.
if (typeof window.$ !== 'function') {
  window.$ = function (fn) {
    if (document.readyState === 'loading') { document.addEventListener('DOMContentLoaded', fn); } else { fn(); }
  };
}
if (typeof window.showModalDialog !== 'function') {
  window.showModalDialog = function (url) { window.open(url); };
}
// the features of the dialogs the start-up script opens
var TimeZoneDialogParams = 'dialogWidth:420px;dialogHeight:320px;status:0;help:0';
var DbSizeWarningDialogParams = 'dialogWidth:420px;dialogHeight:260px;status:0;help:0';
</script>
</head>
<body>
<form id="Form1" runat="server">
<p><%# interfaceStringLoginWait %></p>
</form>
</body>
</html>
