<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.ABook.WriteEmail" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mive" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="EmailPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="maintoaddr" runat="server" />
          <mobile:Command ID="btnTo" runat="server" Text='<%# interfaceStringEmailTo %>' OnClick="btnTo_OnClick" Format="Link" />
          <mobile:TextBox ID="to" runat="server" />
          <mobile:Command ID="btnCc" runat="server" Text='<%# interfaceStringEmailCC %>' OnClick="btnCc_OnClick" Format="Link" />
          <mobile:TextBox ID="cc" runat="server" />
          <mobile:Command ID="btnBcc" runat="server" Text='<%# interfaceStringEmailBCC %>' OnClick="btnBcc_OnClick" Format="Link" />
          <mobile:TextBox ID="bcc" runat="server" />
          <mobile:Label ID="lblSubject" runat="server" Text='<%# interfaceStringEmailSubj %>' />
          <mobile:TextBox ID="subject" runat="server" />
          <mobile:Label ID="lblAttachment" runat="server" Visible="false" BreakAfter="false" />
          <mobile:Label ID="attachment" runat="server" Visible="false" />
          <mobile:Label ID="lblBody" runat="server" Text='<%# interfaceStringEmailBody %>' />
          <mive:MultiLineInput ID="body" runat="server" />
          <textarea id="textareaBody" runat="server" rows="5" cols="20"></textarea>
          <mobile:Label ID="lblPriority" runat="server" Text='<%# interfaceStringEmailImportance %>' />
          <mobile:SelectionList ID="priority" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblTextForNote" runat="server" Text='<%# interfaceStringTextForNote %>' />
          <mobile:TextBox ID="textfornote" runat="server" />
          <mobile:SelectionList ID="includebody" runat="server" SelectType="CheckBox" />
          <mobile:SelectionList ID="savedocument" runat="server" SelectType="CheckBox" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringSend %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
