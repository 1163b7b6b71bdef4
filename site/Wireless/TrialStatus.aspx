<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.TrialStatus" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Label ID="lblTrialInfo" runat="server" />
  <mobile:Command ID="btnContinue" runat="server" OnClick="btnContinue_Click" />
</mobile:Form>
