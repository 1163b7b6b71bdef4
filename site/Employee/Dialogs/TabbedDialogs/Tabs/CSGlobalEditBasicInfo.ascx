<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CSGlobalEditBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:PlaceHolder ID="phScript" runat="server" />
<input type="hidden" id="hidPostBackCmd" runat="server" />
<input type="hidden" id="SelectedContactKey" runat="server" />
<input type="hidden" id="hidDeadLineValue" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" OnClick="btnSubTabBI_Click" /> <asp:Button ID="btnSubTabUDFs" runat="server" OnClick="btnSubTabUDFs_Click" />
<asp:MultiView ID="mtvCaseInfo" runat="server" ActiveViewIndex="0">
<asp:View ID="vueBasicInfo" runat="server">
<table>
<tr><td><asp:Label ID="lblContactName" runat="server" /></td><td><asp:DropDownList ID="ddlContactName" runat="server" /> <asp:Button ID="btnPickupContact" runat="server" Text="..." OnClick="btnPickupContact_Click" /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblCaseDesc" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblProdSvs" runat="server" /></td><td><asp:TextBox ID="txtProdSvs" runat="server" /> <asp:Button ID="btnPickupProdSvs" runat="server" Text="..." OnClick="btnPickupProdSvs_Click" /></td></tr>
<tr><td><asp:Label ID="lblCategories" runat="server" /></td><td><asp:TextBox ID="txtCategories" runat="server" /> <asp:Button ID="btnPickupCategory" runat="server" Text="..." OnClick="btnPickupCategory_Click" /></td></tr>
<tr><td><asp:Label ID="lblSub" runat="server" /></td><td><vw:MaxCombo2 ID="mcbSubject" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDesc" runat="server" /></td><td><asp:TextBox ID="txtDesc" runat="server" TextMode="MultiLine" /> <input type="button" id="btnPickupDesc" runat="server" value="..." /></td></tr>
<tr><td colspan="2"><asp:Label ID="lblCaseDetails" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCaseQueue" runat="server" /></td><td><asp:DropDownList ID="ddlQueue" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCaseType" runat="server" /></td><td><asp:DropDownList ID="ddlType" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCaseReason" runat="server" /></td><td><asp:DropDownList ID="ddlReason" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblCaseOrigin" runat="server" /></td><td><asp:DropDownList ID="ddlOrigin" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblDeadline" runat="server" /></td><td><asp:DropDownList ID="ddlDeadline" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblStatus" runat="server" /></td><td><asp:DropDownList ID="ddlStatus" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblOwner" runat="server" /></td><td><asp:DropDownList ID="ddlOwner" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblAssignTo" runat="server" /></td><td><asp:DropDownList ID="ddlAssignTo" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblPriority" runat="server" /></td><td><asp:DropDownList ID="ddlPriority" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSeverity" runat="server" /></td><td><asp:DropDownList ID="ddlSeverity" runat="server" /></td></tr>
</table>
</asp:View>
<asp:View ID="vueUdf" runat="server">
<asp:Table ID="tblUdfContent" runat="server"><asp:TableRow ID="ContentRow" runat="server">
  <asp:TableCell ID="cellTreeView" runat="server"><asp:Table ID="tblUdfTreeView" runat="server"><asp:TableRow><asp:TableCell><asp:TreeView ID="tvwUdfs" runat="server" /></asp:TableCell></asp:TableRow></asp:Table></asp:TableCell>
  <asp:TableCell ID="cellUdf" runat="server"><asp:Table ID="tblUdfContent2" runat="server" /></asp:TableCell>
</asp:TableRow></asp:Table>
<asp:CheckBox ID="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
</asp:View>
</asp:MultiView>
