<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_MaxMobile" %>
<%@ Register TagPrefix="uc" TagName="UserTree" Src="~/Controls/UserTreeCtrl.ascx" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:HiddenField ID="hidSelectedKey" runat="server" />
<asp:HiddenField ID="hdfEditSelAllState" runat="server" />
<asp:MultiView ID="mtvPages" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueViewPage" runat="server">
    <p><asp:Label ID="lblViewLicenseMsg" runat="server" /></p>
    <p><asp:Label ID="lblViewSyncUrlTitle" runat="server" /> <asp:Label ID="lblViewSyncUrl" runat="server" /> <asp:TextBox ID="txtViewSyncUrl" runat="server" ReadOnly="true" /></p>
    <p><asp:Label ID="lblViewUsersTitle" runat="server" /></p>
    <asp:GridView ID="gdvViewSelUsers" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:BoundField DataField="DisplayName" />
        <asp:BoundField DataField="Department" />
        <asp:BoundField DataField="Email" />
        <asp:BoundField DataField="DeploymentDate" />
      </Columns>
    </asp:GridView>
    <p><asp:Button ID="btnModify" runat="server" OnClick="btnViewModify_Click" /></p>
  </asp:View>
  <asp:View ID="vueEditPage" runat="server">
    <p><asp:Label ID="lblEditLicenseMsg" runat="server" /></p>
    <p><asp:Label ID="lblEditSyncUrlTitle" runat="server" /> <asp:Label ID="lblEditSyncUrl" runat="server" /> <asp:TextBox ID="txtEditSyncUrl" runat="server" /></p>
    <p><asp:Label ID="lblEditUserTitle" runat="server" /></p>
    <table><tr>
      <td valign="top"><asp:Label ID="lblEditUserAvaTitle" runat="server" /><br /><uc:UserTree ID="utvUsers" runat="server" /></td>
      <td valign="top"><asp:Button ID="btnEditAdd" runat="server" OnClick="btnEditAdd_Click" /><br /><asp:Button ID="btnEditRemove" runat="server" OnClick="btnEditRemove_Click" /></td>
      <td valign="top"><asp:Label ID="lblEditUserSelTitle" runat="server" /><br />
        <asp:GridView ID="gdvEditSelUsers" runat="server" AutoGenerateColumns="false">
          <Columns>
            <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckEditUser" runat="server" /><asp:HiddenField ID="hdfEditUserKey" runat="server" Value='<%# Eval("UserKey") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="DisplayName" />
            <asp:BoundField DataField="Department" />
            <asp:BoundField DataField="Email" />
            <asp:BoundField DataField="DeploymentDate" />
          </Columns>
        </asp:GridView>
        <asp:Button ID="btnEditSelAll" runat="server" OnClick="btnEditSelAll_Click" />
        <asp:Button ID="btnEditInit" runat="server" OnClick="btnEditInit_Click" /></td>
    </tr></table>
    <p><asp:Label ID="lblEditMsgEx" runat="server" Visible="false" /></p>
    <p><asp:Button ID="btnEditOK" runat="server" OnClick="btnEditOK_Click" /> <asp:Button ID="btnEditCancel" runat="server" OnClick="btnEditCancel_Click" /></p>
  </asp:View>
  <asp:View ID="vueAdvancedPage" runat="server">
    <h4><asp:Label ID="lblAdvTitle" runat="server" /></h4>
    <p><asp:Label ID="lblAdvGwName" runat="server" /> <asp:TextBox ID="txtAdvGwName" runat="server" /></p>
    <p><asp:Label ID="lblAdvGwIP" runat="server" /> <asp:TextBox ID="txtAdvGwIP" runat="server" /></p>
    <p><asp:Label ID="lblAdvGwPort" runat="server" /> <asp:TextBox ID="txtAdvGwPort" runat="server" /></p>
    <p><asp:Label ID="lblAdvApnName" runat="server" /> <asp:TextBox ID="txtAdvApnName" runat="server" /></p>
    <p><asp:Label ID="lblAdvApnPwd" runat="server" /> <asp:TextBox ID="txtAdvApnPwd" runat="server" /></p>
    <p><asp:Label ID="lblAdvNoteMsg" runat="server" /></p>
    <p><asp:Button ID="btnAdvOK" runat="server" OnClick="btnAdvOK_Click" /> <asp:Button ID="btnAdvCancel" runat="server" OnClick="btnAdvCancel_Click" /></p>
  </asp:View>
</asp:MultiView>
</asp:Content>
