<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_SecurityGroupDetails" %>
<%@ Register TagPrefix="uc" TagName="PageTabs" Src="~/Controls/PageTabs.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserTree" Src="~/Controls/UserTreeCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="GroupTeamList" Src="~/Controls/GroupTeamListCtrl.ascx" %>
<%@ Register TagPrefix="uc" TagName="AccessRights" Src="~/Controls/AccessRightsCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:HiddenField ID="hdfGroupKey" runat="server" />
<asp:HiddenField ID="hdfOprCommand" runat="server" />
<asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueGroup" runat="server">
    <uc:PageTabs ID="pgtGroupTabs" runat="server" OnTabClickedHandler="pgtGroupTabs_TabClicked" />
    <asp:MultiView ID="mtvGroup" runat="server" ActiveViewIndex="0">
      <asp:View ID="vueGroupInfo" runat="server">
        <asp:Panel ID="panViewGroupInfo" runat="server">
          <h4><asp:Label ID="lblTitleGroupAndId" runat="server" /></h4>
          <p><asp:Label ID="lblName" runat="server" AssociatedControlID="txtName" /> <asp:TextBox ID="txtName" runat="server" /></p>
          <p><asp:Label ID="lblID" runat="server" AssociatedControlID="txtID" /> <asp:TextBox ID="txtID" runat="server" /></p>
          <asp:CustomValidator ID="vcmGeneral" runat="server" Display="Dynamic" ForeColor="Red" />
          <uc:AccessRights ID="ucGroupRights" runat="server" PageState="Modify" />
        </asp:Panel>
        <p><asp:Button ID="btnGrpInfoSave" runat="server" OnClick="btnGroupSave_Click" />
           <asp:Button ID="btnGrpInfoCancel" runat="server" CausesValidation="false" OnClick="btnGroupCancel_Click" /></p>
      </asp:View>
      <asp:View ID="vueGroupMember" runat="server">
        <asp:Panel ID="panViewGroupMember" runat="server">
          <table><tr>
            <td valign="top"><asp:Label ID="lblAvailableUsers" runat="server" /><br /><uc:UserTree ID="ucUserTree" runat="server" OnUserNodeClicked="ucUserTree_UserNodeClicked" /></td>
            <td valign="top">
              <asp:Button ID="btnMemAdd" runat="server" OnClick="btnMemAdd_Click" /><br />
              <asp:Button ID="btnMemAddAll" runat="server" OnClick="btnMemAddAll_Click" /><br />
              <asp:Button ID="btnMemAddFrom" runat="server" OnClick="btnMemAddFrom_Click" /><br />
              <asp:Button ID="btnMemRemove" runat="server" OnClick="btnMemRemove_Click" /><br />
              <asp:Button ID="btnMemRemoveAll" runat="server" OnClick="btnMemRemoveAll_Click" /><br />
              <asp:Button ID="btnMemRemoveFrom" runat="server" OnClick="btnMemRemoveFrom_Click" /></td>
            <td valign="top"><asp:Label ID="lblMembers" runat="server" /><br />
              <asp:GridView ID="gdvGroupMembers" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="gdvGroupMembers_OnSorting">
                <Columns>
                  <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chkGrpMember" runat="server" /><asp:HiddenField ID="hdfMemberUserKey" runat="server" Value='<%# Eval("UserKey") %>' /></ItemTemplate>
                  </asp:TemplateField>
                  <asp:TemplateField SortExpression="DisplayName">
                    <ItemTemplate><asp:LinkButton ID="lnbMemberName" runat="server" OnClick="lnbMemberName_Click" Text='<%# Eval("DisplayName") %>' /></ItemTemplate>
                  </asp:TemplateField>
                  <asp:BoundField DataField="Department" SortExpression="Department" />
                </Columns>
              </asp:GridView></td>
          </tr></table>
        </asp:Panel>
        <p><asp:Button ID="btnGrpMemSave" runat="server" OnClick="btnGroupSave_Click" />
           <asp:Button ID="btnGrpMemCancel" runat="server" CausesValidation="false" OnClick="btnGroupCancel_Click" /></p>
      </asp:View>
    </asp:MultiView>
  </asp:View>
  <asp:View ID="vueUsrRights" runat="server">
    <h4><asp:Label ID="lblTitleRights" runat="server" /></h4>
    <p><asp:Label ID="lblTitleRightUser" runat="server" /> <asp:Label ID="lblUserNameOfRights" runat="server" /></p>
    <asp:HiddenField ID="hdfUserKeyOfRights" runat="server" />
    <asp:CustomValidator ID="vcmUserRights" runat="server" Display="Dynamic" ForeColor="Red" />
    <uc:AccessRights ID="ucUserRights" runat="server" />
    <p><asp:Button ID="btnUserRightModifySave" runat="server" OnClick="btnUserRightModifySave_Click" />
       <asp:Button ID="btnUserRightCancel" runat="server" CausesValidation="false" OnClick="btnUserRightCancel_Click" /></p>
  </asp:View>
  <asp:View ID="vueTeamAndGroupList" runat="server">
    <uc:GroupTeamList ID="ucGroupTeamList" runat="server" />
    <p><asp:Button ID="btnListOK" runat="server" OnClick="btnListOK_Click" />
       <asp:Button ID="btnListCancel" runat="server" OnClick="btnListCancel_Click" /></p>
  </asp:View>
  <asp:View ID="vueMessage" runat="server">
    <p><asp:Label ID="lblMessage" runat="server" /></p>
    <asp:Button ID="btnMsgOK" runat="server" OnClick="btnGroupCancel_Click" />
  </asp:View>
</asp:MultiView>
</asp:Content>
