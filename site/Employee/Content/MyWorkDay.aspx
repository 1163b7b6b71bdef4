<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.MyWorkDay" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My Work Day</title>
<script type="text/javascript">function $(f) { if (typeof f == "function") window.onload = f; return { width: function () { }, show: function () { }, hide: function () { } }; } function deleteTab(i) { }</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="curDate" runat="server" />
<input type="hidden" id="hidDashboardURL" runat="server" />
<input type="hidden" id="hidActiveTab" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<div id="tasksCell"><iframe id="tasksFrame" src="MyWorkDay/mwdTasks.aspx" style="width:100%;height:600px;border:0"></iframe></div>
<div id="dashbds"><iframe id="iframe_dashboard" runat="server" style="display:none"></iframe></div>
</form>
</body>
</html>
