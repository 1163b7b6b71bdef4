<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_Groups" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<asp:Panel ID="panHeader_Action" runat="server">
  <asp:Button ID="btnAdd" runat="server" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDelete" runat="server" OnClick="btnDelete_Click" />
</asp:Panel>
<asp:Panel ID="panHeader_Message" runat="server">
  <asp:Label ID="lblDelMsg" runat="server" />
  <asp:Button ID="btnDelMsgYes" runat="server" OnClick="btnDelMsgYes_Click" />
  <asp:Button ID="btnDelMsgNo" runat="server" OnClick="btnDelMsgNo_Click" />
</asp:Panel>
<asp:Label ID="lblErrMsg" runat="server" />
<div id="lblTeamList" runat="server"></div>
<asp:GridView ID="gdvGroups" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGroups_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkGroup_CheckedChanged" />
        <asp:HiddenField ID="hdfGroupKey" runat="server" Value='<%# GetGroupKey(Container.DataItem) %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Name">
      <ItemTemplate>
        <asp:LinkButton ID="lnbName" runat="server" OnClick="lnbName_Click" Text='<%# GetGroupName(Container.DataItem) %>' />
      </ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
</asp:Content>
