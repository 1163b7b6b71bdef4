<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.SessionTimeout" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:Label ID="lblSessionTimeout" runat="server" Text='<%# interfaceStringSessionTimeout %>' />
</mobile:Form>
