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
</script>
</head>
<body>
<form id="Form1" runat="server">
<p><%# interfaceStringLoginWait %></p>
</form>
</body>
</html>
