<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_TeamDetails" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserTree" Src="~/Controls/UserTreeCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="GroupTeamList" Src="~/Controls/GroupTeamListCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:HiddenField ID="hdfTeamKey" runat="server" />
<asp:HiddenField ID="hdfOprCommand" runat="server" />
<asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueTeamInfo" runat="server">
    <uc:PageTabs ID="pgtTabs" runat="server" OnTabClickedHandler="pgtTabs_TabClicked" />
    <asp:MultiView ID="mtvTeamInfo" runat="server" ActiveViewIndex="0">
      <asp:View ID="vueGeneral" runat="server">
        <asp:Panel ID="panViewGeneral" runat="server">
          <p><asp:Label ID="lblName" runat="server" AssociatedControlID="txtTeamName" /> <asp:TextBox ID="txtTeamName" runat="server" />
             <asp:RequiredFieldValidator ID="rfvTeamName" runat="server" ControlToValidate="txtTeamName" Text="*" /></p>
          <p><asp:Label ID="lblType" runat="server" AssociatedControlID="ddlTeamType" /> <asp:DropDownList ID="ddlTeamType" runat="server" /></p>
        </asp:Panel>
        <asp:Label ID="lblErrMsg" runat="server" ForeColor="Red" />
        <p><asp:Button ID="btnViewInfoSave" runat="server" OnClick="btnSave_Click" />
           <asp:Button ID="btnViewInfoCancel" runat="server" CausesValidation="false" OnClick="btnCancel_Click" /></p>
      </asp:View>
      <asp:View ID="vueMembers" runat="server">
        <asp:Panel ID="panViewMember" runat="server">
          <table><tr>
            <td valign="top"><asp:Label ID="lblUsers" runat="server" /><br /><uc:UserTree ID="utvUsers" runat="server" /></td>
            <td valign="top">
              <asp:Button ID="btnAdd" runat="server" CausesValidation="false" OnClick="btnAdd_Click" /><br />
              <asp:Button ID="btnAddAll" runat="server" CausesValidation="false" OnClick="btnAddAll_Click" /><br />
              <asp:Button ID="btnAddFrom" runat="server" CausesValidation="false" OnClick="btnAddFrom_Click" /><br />
              <asp:Button ID="btnRemove" runat="server" CausesValidation="false" OnClick="btnRemove_Click" /><br />
              <asp:Button ID="btnRemoveAll" runat="server" CausesValidation="false" OnClick="btnRemoveAll_Click" /><br />
              <asp:Button ID="btnRemoveFrom" runat="server" CausesValidation="false" OnClick="btnRemoveFrom_Click" /></td>
            <td valign="top"><asp:Label ID="lblMembers" runat="server" /><br />
              <asp:GridView ID="gdvMembers" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvMembers_Sorting" OnRowDataBound="gdvMembers_RowDataBound">
                <Columns>
                  <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chkMember" runat="server" /><asp:HiddenField ID="hdfUserKey" runat="server" Value='<%# Eval("UserKey") %>' /></ItemTemplate>
                  </asp:TemplateField>
                  <asp:TemplateField SortExpression="DisplayName">
                    <ItemTemplate><asp:Label ID="lblMemberName" runat="server" Text='<%# Eval("DisplayName") %>' /></ItemTemplate>
                  </asp:TemplateField>
                  <asp:TemplateField>
                    <ItemTemplate><asp:DropDownList ID="ddlMemberRole" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMemberRole_SelectedIndexChanged">
                      <asp:ListItem Value="0">Member</asp:ListItem><asp:ListItem Value="1">Leader</asp:ListItem></asp:DropDownList></ItemTemplate>
                  </asp:TemplateField>
                  <asp:TemplateField>
                    <ItemTemplate><asp:DropDownList ID="ddlMemberRight" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMemberRight_SelectedIndexChanged">
                      <asp:ListItem Value="0">Edit</asp:ListItem><asp:ListItem Value="1">Audit</asp:ListItem><asp:ListItem Value="2">Standard</asp:ListItem></asp:DropDownList>
                      <asp:HiddenField ID="hdfMemberRight" runat="server" Value='<%# Eval("MemberRight") %>' /></ItemTemplate>
                  </asp:TemplateField>
                </Columns>
              </asp:GridView>
              <asp:CustomValidator ID="vcmMember" runat="server" Display="Dynamic" /></td>
          </tr></table>
        </asp:Panel>
        <p><asp:Button ID="btnViewMemSave" runat="server" OnClick="btnSave_Click" />
           <asp:Button ID="btnViewMemCancel" runat="server" CausesValidation="false" OnClick="btnCancel_Click" /></p>
      </asp:View>
    </asp:MultiView>
  </asp:View>
  <asp:View ID="vueTeamAndGroupList" runat="server">
    <uc:GroupTeamList ID="ucGroupTeamList" runat="server" />
    <p><asp:Button ID="btnListOK" runat="server" CausesValidation="false" OnClick="btnListOK_Click" />
       <asp:Button ID="btnListCancel" runat="server" CausesValidation="false" OnClick="btnListCancel_Click" /></p>
  </asp:View>
</asp:MultiView>
</asp:Content>
