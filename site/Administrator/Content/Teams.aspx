<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_Teams" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="lblSubTitle" runat="server" /></h3>
<asp:Panel ID="panHeader_Action" runat="server">
  <asp:Button ID="btnAdd_Header" runat="server" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDel_Header" runat="server" OnClick="btnDelete_Click" />
</asp:Panel>
<asp:Panel ID="panHeader_Message" runat="server">
  <asp:Label ID="lblDelMsg" runat="server" />
  <asp:Button ID="btnDelMsgYes" runat="server" OnClick="btnDelMsgYes_Click" />
  <asp:Button ID="btnDelMsgNo" runat="server" OnClick="btnDelMsgNo_Click" />
</asp:Panel>
<asp:Label ID="lblErrMsg" runat="server" ForeColor="Red" />
<asp:GridView ID="gdvTeams" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvTeams_OnSorting">
  <Columns>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:CheckBox ID="chkSelect" runat="server" AutoPostBack="true" OnCheckedChanged="chkTeam_CheckedChanged" />
        <asp:HiddenField ID="hidTeamKey" runat="server" Value='<%# GetTeamKey(Container.DataItem) %>' />
      </ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Name">
      <ItemTemplate><asp:LinkButton ID="lnbName" runat="server" OnClick="lnbName_Click" Text='<%# GetTeamName(Container.DataItem) %>' /></ItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField SortExpression="Type">
      <ItemTemplate><%# GetTeamTypeStr(((Valraria.Data.Team)Container.DataItem).Type.ToString()) %></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
</asp:Content>
