<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABNotes" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<input type="hidden" name="noteSortExpr" value="" />
<div id="winTabContent" runat="server">
<asp:Panel ID="panelView" runat="server">
  <mg:MaxGrid2 ID="notesGrid" runat="server" />
  <input type="button" value="Add" onclick="tabAction(ACTION.add)" />
  <input type="button" value="Edit" onclick="tabAction(ACTION.edit)" />
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server">
  <div>
    <asp:ImageButton ID="PreviousNoteButton" runat="server" AlternateText="&lt;" ImageUrl="~/images/prev.gif" />
    <asp:ImageButton ID="NextNoteButton" runat="server" AlternateText="&gt;" ImageUrl="~/images/next.gif" />
    <asp:Label ID="noteLabel" runat="server" />
  </div>
  <asp:Table ID="Table1" runat="server">
    <asp:TableRow runat="server"><asp:TableCell runat="server"><asp:TextBox ID="noteText" runat="server" TextMode="MultiLine" Rows="10" Columns="70" /></asp:TableCell></asp:TableRow>
    <asp:TableRow runat="server"><asp:TableCell runat="server"><asp:TextBox ID="noteDate" runat="server" /> <asp:TextBox ID="noteTime" runat="server" /></asp:TableCell></asp:TableRow>
  </asp:Table>
  <input type="button" value="Save" onclick="tabAction(ACTION.save)" />
  <input type="button" value="Cancel" onclick="tabAction(ACTION.cancel)" />
</asp:Panel>
</div>
