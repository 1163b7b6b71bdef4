<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ColumnReport_PrintOptions" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringPageTitle %></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="EntrySelectionPanel" runat="server">
<p><asp:Label ID="EntrySelectionLabel" runat="server" /></p>
<asp:RadioButtonList ID="rdClientList" runat="server" />
</asp:Panel>
<p><asp:Label ID="ReportOptionsLabel" runat="server" /></p>
<p><asp:Label ID="ReportTitleLabel" runat="server" /> <asp:TextBox ID="ReportTitleText" runat="server" /></p>
<asp:RadioButtonList ID="PrintDirectionRadioList" runat="server">
  <asp:ListItem Value="H" Selected="True" />
  <asp:ListItem Value="V" />
</asp:RadioButtonList>
<p><asp:Label ID="PrintOptionsLabel" runat="server" /></p>
<p><asp:CheckBox ID="PrintColumnTitlesCheckBox" runat="server" /> <asp:CheckBox ID="PrintTotalsCheckBox" runat="server" /></p>
<p><asp:CheckBox ID="SuppressHeadingCheckBox" runat="server" /> <asp:CheckBox ID="chkShowColor" runat="server" /> <asp:LinkButton ID="bkgColorInfo" runat="server" /></p>
<asp:Button ID="OKButton" runat="server" OnClick="OKButton_Click" /> <asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
