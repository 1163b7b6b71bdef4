<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_Navigation" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<asp:Table ID="SectionListTable" runat="server" />
</asp:Content>
