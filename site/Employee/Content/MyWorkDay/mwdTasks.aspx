<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdTasks" %>
<!DOCTYPE html>
<html>
<head><title>My Work Day</title></head>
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
<asp:ImageButton ID="btnGoToDate" runat="server" ImageUrl="~/images/spacer.gif" />
<asp:ImageButton ID="btnPrint" runat="server" ImageUrl="~/images/spacer.gif" />
</asp:TableCell></asp:TableRow></asp:Table>
<div id="tasksGridContainer" runat="server"><asp:DataGrid ID="tasksGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false"><Columns>
<asp:BoundColumn DataField="Icon" /><asp:BoundColumn DataField="Activities" />
<asp:TemplateColumn><ItemTemplate><%# ((System.Data.DataRowView)Container.DataItem)[2] %></ItemTemplate></asp:TemplateColumn>
</Columns></asp:DataGrid></div>
</form>
</body>
</html>
