<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Intro" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server" Title='<%# interfaceStringPageCaption %>'>
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="ErrorMessageLine" runat="server" />
  <mobile:Command ID="btnPWChange" runat="server" Visible="false" Text='<%# interfaceStringPswdSave %>' />
</mobile:Form>
