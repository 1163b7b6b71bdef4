<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_GroupTeamListCtrl" %>
<asp:GridView ID="gdvGroupTeam" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGroupTeam_Sorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:CheckBox ID="chkGroupTeam" runat="server" />
        <asp:HiddenField ID="hdfKey" runat="server" Value='<%# Eval("Key") %>' />
        <asp:HiddenField ID="hdfType" runat="server" Value='<%# Eval("TypeCode") %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="Name" SortExpression="Name" HeaderText="Name" />
    <asp:BoundField DataField="Type" SortExpression="Type" HeaderText="Type" />
  </Columns>
</asp:GridView>
