<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_Pref_ManFields" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<h2><asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<div id="lblFormHeader" runat="server"></div>
<vw:ValuePathTreeView ID="tvwManFields" runat="server" OnSelectedNodeChanged="tvwManFields_SelectedNodeChanged" />
<asp:Button ID="btnMandatory" runat="server" OnClick="btnMandatory_Click" />
<asp:Button ID="btnOptional" runat="server" OnClick="btnOptional_Click" />
<asp:MultiView ID="mtvButtons" runat="server">
  <asp:View ID="vueBtnView" runat="server">
    <asp:Button ID="btnModify" runat="server" OnClick="btnViewModify_Click" />
  </asp:View>
  <asp:View ID="vueBtnEdit" runat="server">
    <asp:Button ID="btnEditOK" runat="server" OnClick="btnEditOK_Click" />
    <asp:Button ID="btnEditCancel" runat="server" OnClick="btnEditCancel_Click" />
  </asp:View>
</asp:MultiView>
</asp:Content>
