<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Default" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="Panel1" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Image ID="imgMain" runat="server" />
          <mobile:Label ID="Label1" runat="server" Text='<%# interfaceStringLoginTo %>' />
          <mobile:Label ID="lbStatic" runat="server" />
          <mobile:SelectionList ID="dbList" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lbUser" runat="server" Text='<%# interfaceStringUserID %>' />
          <mobile:TextBox ID="userID" runat="server" />
          <mobile:Label ID="lbPassword" runat="server" Text='<%# interfaceStringPswd %>' />
          <mobile:TextBox ID="passwordID" runat="server" Password="true" />
          <mobile:Command ID="enterLink" runat="server" Text='<%# interfaceStringEnter %>' />
          <mobile:Label ID="lblSiteNotEnabled" runat="server" Visible="false" Text='<%# interfaceStringSiteNotEnabled %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
<mobile:Form ID="resultForm" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:DeviceSpecific ID="DeviceSpecific4" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="PanelPWChange" runat="server" Visible="false">
    <mobile:DeviceSpecific ID="Devicespecific2" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Image ID="imgPWChange" runat="server" />
          <%# interfaceStringPswdResetRequired %>
          <%# interfaceStringNewPswd %>
          <mobile:TextBox ID="txtNewPassword1" runat="server" Password="true" />
          <%# interfaceStringNewPswdConfirm %>
          <mobile:TextBox ID="txtNewPassword2" runat="server" Password="true" />
          <mobile:Command ID="btnPWChangeCancel" runat="server" Text='<%# interfaceStringPswdCancel %>' />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
    <mobile:Command ID="btnPWChange" runat="server" Text='<%# interfaceStringPswdSave %>' />
  </mobile:Panel>
  <mobile:Panel ID="Panel2" runat="server">
    <mobile:DeviceSpecific ID="Devicespecific3" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="resultLabel" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
</mobile:Form>
