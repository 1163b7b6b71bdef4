<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.PersonalSetup" %>
<!DOCTYPE html>
<html>
<head><title>Personal setup</title></head>
<body>
<form id="PSForm" runat="server">
<h3><asp:Label ID="lblPageHeader" runat="server" /></h3>
<h4><asp:Label ID="lblPageSubHeader" runat="server" /></h4>
<asp:ValidationSummary ID="vsmMessage" runat="server" />
<asp:CustomValidator ID="vcmError" runat="server" Display="None" />
<asp:MultiView ID="mtvContent" runat="server" ActiveViewIndex="0">
  <asp:View ID="vueList" runat="server">
    <ul>
      <li id="WordInstall" runat="server"><asp:LinkButton ID="lnbMSWord" runat="server" OnClick="lnbMSWord_Click" /></li>
      <li id="OutlookInstall" runat="server"><asp:LinkButton ID="lnbOutlook" runat="server" OnClick="lnbOutlook_Click" /></li>
    </ul>
    <asp:Label ID="InstructNothingOn" runat="server" />
  </asp:View>
  <asp:View ID="vueMSWord" runat="server">
    <p><asp:Label ID="lblDescTitle" runat="server" /> <asp:Label ID="lblDescContent" runat="server" /></p>
    <p><asp:Label ID="lblReqTitle" runat="server" /> <asp:Label ID="lblReqContent" runat="server" /></p>
    <p><asp:Label ID="lblInstTitle" runat="server" /> <asp:Literal ID="litInstContent" runat="server" /></p>
    <asp:Button ID="btnDownload" runat="server" OnClick="btnDownload_Click" /> <asp:Label ID="lblDownErr" runat="server" />
  </asp:View>
  <asp:View ID="vueOutlook" runat="server">
    <p><asp:Label ID="lblOutlookDescTitle" runat="server" /> <asp:Literal ID="litOutlookDescContent" runat="server" /></p>
    <p><asp:Label ID="lblReqOutlookTitle" runat="server" /> <asp:Label ID="lblReqOutlookContent" runat="server" /></p>
    <p><asp:Label ID="lblOutlookInstTitle" runat="server" /> <asp:Literal ID="litOutlookInstContent" runat="server" /></p>
    <asp:Button ID="btnOutlookDownload" runat="server" OnClick="btnOutlookDownload_Click" /> <asp:Label ID="lblOutlookDownErr" runat="server" />
  </asp:View>
</asp:MultiView>
</form>
</body>
</html>
