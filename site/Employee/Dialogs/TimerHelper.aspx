<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TimerHelper" %>
<!DOCTYPE html>
<html>
<head>
<script type="text/javascript">
function window_close() { window.close(); }
function openTimerDialog(gridID, key, start) { window.open('../Content/Timer.aspx?gridID=' + encodeURIComponent(gridID) + '&selectedEntryKey=' + encodeURIComponent(key) + '&startTimer=' + start, 'timer', 'width=420,height=300'); }
</script>
</head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
