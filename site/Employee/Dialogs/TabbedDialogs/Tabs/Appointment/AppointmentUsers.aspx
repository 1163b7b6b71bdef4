<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers" %>
<%@ Register TagPrefix="mu" Namespace="Valraria.Web.UI.MultiUser" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
<table>
<tr>
  <td><asp:Label ID="AvailableUsersLabel" runat="server" /><br />
    <mu:MultiUserControl ID="auL" runat="server" OnSelectedNodeChanged="AvailableUsersList_SelectedNodeChanged" /></td>
  <td><asp:ImageButton ID="AssignButton" runat="server" ImageUrl="~/images/arrow_right.gif" AlternateText="&gt;&gt;" OnClick="AssignButton_OnClick" /><br />
    <asp:ImageButton ID="UnassignButton" runat="server" ImageUrl="~/images/arrow_left.gif" AlternateText="&lt;&lt;" OnClick="UnassignButton_OnClick" /></td>
  <td><asp:Label ID="SelectedUsersLabel" runat="server" /><br />
    <asp:GridView ID="AttendeesUsersGrid" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="AttendeesUsersGrid_OnSelectedIndexChanged">
      <Columns>
        <asp:CommandField ShowSelectButton="true" SelectText="&#8226;" />
        <asp:BoundField DataField="Key" Visible="false" />
        <asp:ImageField DataImageUrlField="Icon" />
        <asp:BoundField DataField="Name" />
        <asp:BoundField DataField="Phone" />
      </Columns>
    </asp:GridView></td>
</tr>
</table>
</form>
</body>
</html>
