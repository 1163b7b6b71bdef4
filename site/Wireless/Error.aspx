<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Error" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="lblErrMsg" runat="server" Text='<%# interfaceStringErrMsg %>' />
  <mobile:Label ID="errorText" runat="server" />
  <mobile:Label ID="innererrorText" runat="server" />
  <mobile:Label ID="lblErrSrc" runat="server" Text='<%# interfaceStringErrSrc %>' />
  <mobile:Label ID="srcText" runat="server" />
  <mobile:Label ID="lblChkLog" runat="server" Text='<%# interfaceStringChkLog %>' />
</mobile:Form>
