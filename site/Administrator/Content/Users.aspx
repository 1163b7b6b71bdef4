<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_Users" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<asp:ScriptManager ID="ScriptManagerUsers" runat="server" OnAsyncPostBackError="ScriptManagerUsers_OnAsyncPostBackError" />
<asp:Image ID="SectionImage" runat="server" Visible="false" />
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:UpdatePanel ID="updUsersPage" runat="server">
<ContentTemplate>
<asp:MultiView ID="mtvRoot" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueUsers" runat="server">
    <div id="lblUserList" runat="server"></div>
    <p><vw:ImageLinkButton ID="btnAdd" runat="server" CausesValidation="false" OnClick="btnAdd_Click" />
       <vw:ImageLinkButton ID="btnDel" runat="server" CausesValidation="false" OnClick="btnDel_Click" />
       <vw:ImageLinkButton ID="btnPwd" runat="server" CausesValidation="false" OnClick="btnPwd_Click" />
       <vw:ImageLinkButton ID="btnPref" runat="server" CausesValidation="false" OnClick="btnPref_Click" /></p>
    <p><asp:Label ID="lblSearch" runat="server" AssociatedControlID="txtSearch" />
       <asp:TextBox ID="txtSearch" runat="server" />
       <asp:RegularExpressionValidator ID="vreSearch" runat="server" ControlToValidate="txtSearch" ValidationGroup="Search" ValidationExpression="[^'\[\]\*%]*" Display="None" />
       <vw:ImageLinkButton ID="btnSearch" runat="server" ValidationGroup="Search" OnClick="btnSearch_Click" />
       <vw:ImageLinkButton ID="btnSearchAll" runat="server" CausesValidation="false" OnClick="btnSearchAll_Click" /></p>
    <asp:ValidationSummary ID="vsmUserList" runat="server" ValidationGroup="Search" />
    <asp:GridView ID="gdvUsers" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
        OnRowDataBound="gdvUsers_RowDataBound" OnSelectedIndexChanged="gdvUsers_SelectedIndexChanged"
        OnSorting="gdvUsers_Sorting" OnPageIndexChanging="gdvUsers_PageIndexChanging">
      <Columns>
        <asp:TemplateField>
          <ItemTemplate>
            <asp:CheckBox ID="chkUser" runat="server" AutoPostBack="true" OnCheckedChanged="chkUser_CheckedChanged" />
            <asp:HiddenField ID="hdfUserKey" runat="server" Value='<%# Eval("KEY") %>' />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField SortExpression="DATA0001">
          <ItemTemplate><asp:HyperLink ID="hlkUserId" runat="server" Visible='<%# Eval("IsLnkButton") %>' NavigateUrl='<%# "UserDetails.aspx?CID=user&Key=" + Eval("KEY") %>' Text='<%# Eval("DATA0001") %>' />
            <asp:LinkButton ID="lnbSelect" runat="server" CommandName="Select" CausesValidation="false" Text="&gt;" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="DisplayName" SortExpression="DisplayName" />
        <asp:BoundField DataField="DATA0003" SortExpression="DATA0003" />
        <asp:BoundField DataField="DATA0004" SortExpression="DATA0004" />
        <asp:BoundField DataField="DATA0005" SortExpression="DATA0005" />
        <asp:BoundField DataField="DATA0006" SortExpression="DATA0006" />
        <asp:BoundField DataField="DATA0007" SortExpression="DATA0007" />
        <asp:BoundField DataField="DATA0008" SortExpression="DATA0008" />
        <asp:CheckBoxField DataField="DATA0009" SortExpression="DATA0009" />
        <asp:CheckBoxField DataField="DATA0010" SortExpression="DATA0010" />
      </Columns>
    </asp:GridView>
  </asp:View>
  <asp:View ID="vuePassword" runat="server">
    <div id="lblChangePswd" runat="server"></div>
    <asp:HiddenField ID="hdfPwdUserKey" runat="server" />
    <p><asp:Label ID="lblPwdUserIdTitle" runat="server" /> <asp:Label ID="lblPwdUserId" runat="server" /></p>
    <p><asp:Label ID="lblPwdOldPwd" runat="server" AssociatedControlID="txtPwdOldPwd" /> <asp:TextBox ID="txtPwdOldPwd" runat="server" TextMode="Password" /></p>
    <p><asp:Label ID="lblPwdNewPwd" runat="server" AssociatedControlID="txtPwdNewPwd" /> <asp:TextBox ID="txtPwdNewPwd" runat="server" TextMode="Password" />
       <asp:RequiredFieldValidator ID="rfvNewPwd" runat="server" ControlToValidate="txtPwdNewPwd" ValidationGroup="Password" Text="*" /></p>
    <p><asp:Label ID="lblPwdConfirmPwd" runat="server" AssociatedControlID="txtPwdConfirmPwd" /> <asp:TextBox ID="txtPwdConfirmPwd" runat="server" TextMode="Password" />
       <asp:CompareValidator ID="cpvConfirmPwd" runat="server" ControlToValidate="txtPwdConfirmPwd" ControlToCompare="txtPwdNewPwd" ValidationGroup="Password" Text="*" /></p>
    <asp:ValidationSummary ID="vdsPassword" runat="server" ValidationGroup="Password" />
    <asp:Label ID="lblErrMsgPwd" runat="server" ForeColor="Red" />
    <p><vw:ImageLinkButton ID="btnPwdSave" runat="server" ValidationGroup="Password" OnClick="btnPwdSave_Click" />
       <vw:ImageLinkButton ID="btnPwdCancel" runat="server" CausesValidation="false" OnClick="btnPwdCancel_Click" /></p>
  </asp:View>
  <asp:View ID="vueDelUser" runat="server">
    <h3><asp:Label ID="lblDelMainTitle" runat="server" /></h3>
    <asp:HiddenField ID="hdfDelStepId" runat="server" />
    <asp:HiddenField ID="hdfDelUserKey" runat="server" />
    <asp:HiddenField ID="hdfDelTransCasesTo" runat="server" />
    <asp:HiddenField ID="hdfDelTransNotesTo" runat="server" />
    <p><asp:Label ID="lblDelSubTitle" runat="server" /></p>
    <p><asp:DropDownList ID="ddlDelTransferUserList" runat="server" />
       <asp:DropDownList ID="ddlDelTransferCasesUserList" runat="server" /></p>
    <p><vw:ImageLinkButton ID="btnDelYes" runat="server" CausesValidation="false" OnClick="btnDelYes_Click" />
       <vw:ImageLinkButton ID="btnDelNo" runat="server" CausesValidation="false" OnClick="btnDelNo_Click" />
       <vw:ImageLinkButton ID="btnDelCancel" runat="server" CausesValidation="false" OnClick="btnDelCancel_Click" /></p>
  </asp:View>
  <asp:View ID="vueAddUser" runat="server">
    <div id="lblCopyUserProp" runat="server"></div>
    <asp:HiddenField ID="hdfAddUserKey" runat="server" />
    <p><asp:Label ID="lblAddTitle" runat="server" AssociatedControlID="ddlAddCopyPropUsers" />
       <asp:DropDownList ID="ddlAddCopyPropUsers" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlAddCopyPropUsers_SelectedIndexChanged" /></p>
    <p><asp:Label ID="lblAddSelProps" runat="server" /></p>
    <asp:CheckBox ID="chkAddCopyBasicInfo" runat="server" /><br />
    <asp:CheckBox ID="chkAddCopyUDFs" runat="server" /><br />
    <asp:CheckBox ID="chkAddCopyRights" runat="server" /><br />
    <asp:CheckBox ID="chkAddCopyGroupTeams" runat="server" /><br />
    <asp:CheckBox ID="chkAddCopyPrefs" runat="server" />
    <p><vw:ImageLinkButton ID="btnAddOK" runat="server" CausesValidation="false" OnClick="btnCopyPropOK_Click" />
       <vw:ImageLinkButton ID="btnAddCancel" runat="server" CausesValidation="false" OnClick="btnCopyPropCancel_Click" /></p>
  </asp:View>
</asp:MultiView>
</ContentTemplate>
</asp:UpdatePanel>
</asp:Content>
