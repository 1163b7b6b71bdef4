<%@ Page Language="C#" AutoEventWireup="true" Inherits="LicenseStatus" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManagerLicenseStatus" runat="server" OnAsyncPostBackError="ScriptManagerLicenseStatus_OnAsyncPostBackError" />
<p><span id="lblAdmin" runat="server"></span> <asp:Label ID="DatabaseNameLabel" runat="server" /></p>
<p><span id="lblDate" runat="server"></span> <asp:Label ID="CurrentDateLabel" runat="server" /></p>
<p><span id="lblCurrUser" runat="server"></span> <asp:Label ID="CurrentUserLabel" runat="server" /></p>
<h3><asp:Image ID="SectionImage" runat="server" /> <asp:Label ID="SectionTitle" runat="server" /></h3>
<asp:UpdatePanel ID="updLicenseStatusPage" runat="server">
  <ContentTemplate>
    <p><asp:Label ID="SectionSubTitle" runat="server" /></p>
    <asp:Panel ID="panelErrorDescription" runat="server">
      <p><asp:Label ID="ErrorHeader" runat="server" /></p>
      <p><asp:Label ID="ErrorDescription" runat="server" /></p>
    </asp:Panel>
    <p><span id="lblUserList" runat="server"></span></p>
    <asp:GridView ID="gdvUsers" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true"
        OnSorting="gdvUsers_Sorting" OnPageIndexChanging="gdvUsers_PageIndexChanging" OnRowDataBound="gdvUsers_RowDataBound">
      <Columns>
        <asp:TemplateField HeaderText="USERID" SortExpression="USERID">
          <ItemTemplate>
            <asp:Label ID="lblUserId" runat="server" Text='<%# Eval("USERID") %>' />
          </ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="USERNAME" HeaderText="USERNAME" SortExpression="USERNAME" />
        <asp:TemplateField HeaderText="ALLOWPORTALLOGIN" SortExpression="ALLOWPORTALLOGIN">
          <ItemTemplate>
            <asp:CheckBox ID="chkUser" runat="server" AutoPostBack="true" OnCheckedChanged="chkUser_CheckedChanged"
                Text='<%# Eval("USERID") %>' Checked='<%# Convert.ToBoolean(Eval("ALLOWPORTALLOGIN")) %>' />
          </ItemTemplate>
        </asp:TemplateField>
      </Columns>
    </asp:GridView>
    <p><vw:ImageLinkButton ID="ContinueButton" runat="server" OnClick="ContinueButton_OnClick" /></p>
  </ContentTemplate>
</asp:UpdatePanel>
</form>
</body>
</html>
