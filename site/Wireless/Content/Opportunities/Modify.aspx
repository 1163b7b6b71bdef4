<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Wireless.Content.Opportunities.Modify" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="MobileControls" %>
<%@ Register TagPrefix="mn" Namespace="MiveNex" Assembly="Valraria.Web" %>
<mobile:Form ID="Form1" runat="server">
  <mobile:DeviceSpecific ID="iPhone" runat="server">
    <Choice></Choice>
  </mobile:DeviceSpecific>
  <mobile:Panel ID="ModifyDetailsPanel" runat="server">
    <mobile:DeviceSpecific ID="DeviceSpecific1" runat="server">
      <Choice>
        <ContentTemplate>
          <mobile:Label ID="header" runat="server" />
          <mobile:Label ID="errorLabel" runat="server" />
          <mobile:Label ID="warningLabel" runat="server" />
          <mobile:Label ID="lblComIndCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblComInd" runat="server" />
          <mobile:Label ID="lblContactCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblContact" runat="server" />
          <mobile:Label ID="lblObjective" runat="server" /><mobile:TextBox ID="txtObjective" runat="server" />
          <mobile:Label ID="lblDescription" runat="server" /><mn:MultiLineInput ID="txtDescription" runat="server" />
          <textarea id="textareaDescription" runat="server"></textarea>
          <mobile:Label ID="lblStage" runat="server" /><mobile:SelectionList ID="ddlStage" runat="server" />
          <mobile:Label ID="lblRating" runat="server" /><mobile:SelectionList ID="ddlRating" runat="server" />
          <mobile:Label ID="lblStartDate" runat="server" /><mobile:SelectionList ID="ddlStartMonth" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlStartDay" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlStartYear" runat="server" />
          <mobile:Label ID="lblCloseDate" runat="server" /><mobile:SelectionList ID="ddlCloseMonth" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlCloseDay" runat="server" BreakAfter="false" /><mobile:SelectionList ID="ddlCloseYear" runat="server" />
          <mobile:Label ID="lblNextAction" runat="server" /><mobile:SelectionList ID="ddlNextAction" runat="server" />
          <mobile:Label ID="lblRevenue" runat="server" /><mobile:TextBox ID="txtRevenue" runat="server" />
          <mobile:Label ID="lblCost" runat="server" /><mobile:TextBox ID="txtCost" runat="server" />
          <asp:PlaceHolder ID="BR" runat="server"><br /></asp:PlaceHolder>
          <mobile:Label ID="lblProductsCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblProducts" runat="server" />
          <mobile:Label ID="lblCategoriesCaption" runat="server" BreakAfter="false" /> <mobile:Label ID="lblCategories" runat="server" />
        </ContentTemplate>
      </Choice>
    </mobile:DeviceSpecific>
  </mobile:Panel>
  <mobile:Command ID="btnOk" runat="server" OnClick="btnOk_OnClick" BreakAfter="false" />
  <mobile:Command ID="btnCancel" runat="server" OnClick="btnCancel_OnClick" />
  <mobile:Image ID="backLink" runat="server" BreakAfter="false" />
  <mobile:Image ID="mainLink" runat="server" />
</mobile:Form>
