<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.MyWorkDay.mwdAnnouncements" %>
<!DOCTYPE html>
<html>
<head><title>Announcements</title></head>
<body>
<form id="form1" runat="server">
<div id="pageTitle" runat="server"></div>
<asp:Label ID="announcementsHeader" runat="server" />
<asp:ListBox ID="AnnouncementList" runat="server" AutoPostBack="true" />
<table><tr id="ControlsTableRow" runat="server"><td></td></tr></table>
<asp:Button ID="btnPrint" runat="server" />
<table><tr id="DateTableRow" runat="server"><td></td></tr></table>
<asp:Label ID="lblDate" runat="server" />
<asp:Label ID="AnnouncementDate" runat="server" />
<table><tr id="SubjectTableRow" runat="server"><td></td></tr></table>
<asp:Label ID="lblSubject" runat="server" />
<asp:Label ID="AnnouncementSubject" runat="server" />
<asp:Label ID="annText" runat="server" />
</form>
</body>
</html>
