<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_AccessRightsCtrl" %>
<%@ Register TagPrefix="vwc" Namespace="Valraria.Web.UI.Webcontrols" Assembly="Valraria.Web" %>
<h4><asp:Label ID="lblPermission" runat="server" /></h4>
<asp:GridView ID="gdvPermission" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:HiddenField ID="hdfPerId" runat="server" Value='<%# (int)Eval("Id") %>' /><%# Eval("Name") %></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="Read">
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPerRead" runat="server" AutoPostBack="true" Value='<%# Eval("Read") %>' OnValueChanged="PerRead_CheckValueChanged" /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="Insert">
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPerInsert" runat="server" Value='<%# Eval("Insert") %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="Modify">
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPerModify" runat="server" Value='<%# Eval("Modify") %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="Delete">
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPerDelete" runat="server" Value='<%# Eval("Delete") %>' /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<h4><asp:Label ID="Label1" runat="server" /></h4>
<asp:GridView ID="gdvPrivilege" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:HiddenField ID="hdfPriId" runat="server" Value='<%# (int)Eval("Id") %>' /><%# Eval("Name") %></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField>
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPriAccess" runat="server" Value='<%# Eval("Access") %>' /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<h4><asp:Label ID="Label2" runat="server" /></h4>
<asp:GridView ID="gdvUserRole" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:HiddenField ID="hdfRolId" runat="server" Value='<%# (int)Eval("Id") %>' /><%# Eval("Name") %></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField>
      <ItemTemplate><vwc:TriStateCheckBox ID="tchRolAccess" runat="server" Value='<%# Eval("Access") %>' /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<h4><asp:Label ID="Label3" runat="server" /></h4>
<asp:GridView ID="gdvPrinting" runat="server" AutoGenerateColumns="false">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate><asp:HiddenField ID="hdfPrnId" runat="server" Value='<%# (int)Eval("Id") %>' /><%# Eval("Name") %></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField>
      <ItemTemplate><vwc:TriStateCheckBox ID="tchPrnAccess" runat="server" Value='<%# Eval("Access") %>' /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
