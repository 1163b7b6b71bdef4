<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Notes.ModifyDetails" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mive" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="modifyDetailsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="lblDate" runat="server" Text='<%# interfaceStringDate %>' />
          <mobile:SelectionList ID="dateMonth" runat="server" SelectType="DropDown" BreakAfter="false" />
          <mobile:SelectionList ID="dateDay" runat="server" SelectType="DropDown" BreakAfter="false" />
          <mobile:SelectionList ID="dateYear" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblTime" runat="server" Text='<%# interfaceStringTime %>' />
          <mobile:SelectionList ID="timeHour" runat="server" SelectType="DropDown" BreakAfter="false" />
          <mobile:SelectionList ID="timeMinute" runat="server" SelectType="DropDown" BreakAfter="false" />
          <mobile:SelectionList ID="timeAmPm" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblText" runat="server" Text='<%# interfaceStringText %>' />
          <mive:MultiLineInput ID="txtText" runat="server" />
          <textarea id="textareaText" runat="server" rows="5" cols="20"></textarea>
          <asp:PlaceHolder ID="phCategoryHeader" runat="server">
            <mobile:Label ID="lblCategory" runat="server" Text='<%# interfaceStringCategory %>' />
          </asp:PlaceHolder>
          <mobile:SelectionList ID="cbCategory" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblOwner" runat="server" Text='<%# interfaceStringFullAccess %>' />
          <mobile:SelectionList ID="cbOwner" runat="server" SelectType="DropDown" />
          <mobile:Label ID="lblReadAccess" runat="server" Text='<%# interfaceStringReadAccess %>' />
          <mobile:SelectionList ID="cbReadAccess" runat="server" SelectType="DropDown" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" Text='<%# interfaceStringOk %>' OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" Text='<%# interfaceStringCancel %>' OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
