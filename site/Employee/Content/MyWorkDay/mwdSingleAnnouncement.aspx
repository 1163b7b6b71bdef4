<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdSingleAnnouncement" %>
<!DOCTYPE html>
<html>
<head><title>Announcement</title></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="taskToComplete" runat="server" />
<asp:Table ID="announceHeaderTable" runat="server">
  <asp:TableRow><asp:TableCell><asp:Label ID="Label3" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="DateTableRow" runat="server"><asp:TableCell><asp:Label ID="lblDate" runat="server" /> <asp:Label ID="AnnouncementDate" runat="server" /></asp:TableCell></asp:TableRow>
  <asp:TableRow ID="SubjectTableRow" runat="server"><asp:TableCell><asp:Label ID="lblSubject" runat="server" /> <asp:Label ID="AnnouncementSubject" runat="server" /></asp:TableCell></asp:TableRow>
</asp:Table>
<asp:Table ID="Table1" runat="server">
  <asp:TableRow ID="TableRow1" runat="server"><asp:TableCell ID="TableCell3" runat="server" /></asp:TableRow>
  <asp:TableRow ID="TableRow2" runat="server"><asp:TableCell ID="annText" runat="server" /></asp:TableRow>
</asp:Table>
</form>
</body>
</html>
