<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.GlobalEditNote" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ksp" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<div id="winTabContent" runat="server">
<input type="hidden" id="hidHtmlMode" runat="server" />
<input type="hidden" id="hidMarkImportant" runat="server" />
<asp:Panel ID="panelNoteEdit" runat="server">
<asp:Label ID="noteLabel" runat="server" /><br />
<asp:Table ID="Table1" runat="server"><asp:TableRow><asp:TableCell>
<ked:UltimateEditor ID="UltimateEditor1" runat="server" Rows="10" Columns="70" OnToolbarItemRender="UltimateEditor1_ToolbarItemRender" />
<ksp:UltimateSpell ID="UltimateSpell" runat="server" />
</asp:TableCell></asp:TableRow></asp:Table>
<asp:Table ID="Table3" runat="server"><asp:TableRow>
<asp:TableCell><%# interfaceStringFullAccess %></asp:TableCell><asp:TableCell><asp:DropDownList ID="noteOwner" runat="server" /></asp:TableCell>
<asp:TableCell><%# interfaceStringReadAccess %></asp:TableCell><asp:TableCell><asp:DropDownList ID="noteReadAccess" runat="server" /></asp:TableCell>
<asp:TableCell ID="noteCategoryCell"><%# interfaceStringCategory %></asp:TableCell><asp:TableCell><asp:DropDownList ID="noteCategory" runat="server" /></asp:TableCell>
</asp:TableRow></asp:Table>
</asp:Panel>
</div>
