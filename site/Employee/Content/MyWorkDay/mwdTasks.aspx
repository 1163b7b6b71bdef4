<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdTasks" %>
<!DOCTYPE html>
<html>
<head><title>My Work Day</title>
<script type="text/javascript">
// A task or appointment opens in its dialog; the list is read again when the dialog reports back.
function openDialog(url) { window.dialogDone = function () { location.href = location.href; }; window.open(url, '_blank', 'width=760,height=620,resizable=yes,scrollbars=yes'); }
function openTask(key) { openDialog('../../Dialogs/Hotlist/HotlistTask.aspx?Key=' + key); }
function openApp(key) { openDialog('../../Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=Appointment&Key=' + key); }
// A check box posts the task or appointment whose completion the page turns over.
function completeTask(key, done) { document.getElementById('taskToComplete').value = key; document.forms[0].submit(); }
function completeAppt(key, id, done) { document.getElementById('appToComplete').value = key; document.getElementById('forAllOccurences').value = 'false'; document.forms[0].submit(); }
// Go to date: the chosen day's activities.
function goToDate() { window.dialogDone = function (v) { location.href = location.pathname + '?curDate=' + encodeURIComponent(v.substr(0, 10)); }; window.open('../../Dialogs/Calendar/GoToDate.aspx', '_blank', 'width=360,height=260'); return false; }
</script>
</head>
<body>
<form runat="server">
<h3 id="pageTitle" runat="server"></h3>
<input type="hidden" id="taskToComplete" runat="server" />
<input type="hidden" id="appToComplete" runat="server" />
<input type="hidden" id="forAllUsers" runat="server" />
<input type="hidden" id="forAllOccurences" runat="server" />
<input type="hidden" id="hidSuppressFollowup" runat="server" />
<asp:Table ID="headerTable" runat="server"><asp:TableRow><asp:TableCell>
<asp:Label ID="activityHeader" runat="server" /> <asp:Label ID="dateLabel" runat="server" />
<asp:ImageButton ID="btnGoToDate" runat="server" ImageUrl="~/images/spacer.gif" OnClientClick="return goToDate();" />
<asp:ImageButton ID="btnPrint" runat="server" ImageUrl="~/images/spacer.gif" />
</asp:TableCell></asp:TableRow></asp:Table>
<div id="tasksGridContainer" runat="server"><asp:DataGrid ID="tasksGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false"><Columns>
<asp:BoundColumn DataField="Icon" /><asp:BoundColumn DataField="Activities" />
<asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
</Columns></asp:DataGrid></div>
</form>
</body>
</html>
