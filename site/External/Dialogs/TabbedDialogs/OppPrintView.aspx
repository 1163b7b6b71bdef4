<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.OppPrintView" %>
<!DOCTYPE html>
<html>
<head><title>Opportunity</title></head>
<body>
<form id="Form1" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<a href="#" onclick="window.print(); return false;"><%= interfaceStringPrint %></a>
<asp:Panel ID="panelViewBasicInfo" runat="server">
<h4><%= interfaceStringDescription %></h4>
<table>
<tr><td><asp:Label ID="labelCompany" runat="server" /></td><td><asp:Label ID="fieldCompany" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelContact" runat="server" /></td><td><asp:Label ID="fieldContact" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelObjective" runat="server" /></td><td><asp:Label ID="fieldObjective" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelProduct" runat="server" /></td><td><asp:Label ID="fieldProduct" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCategory" runat="server" /></td><td><asp:Label ID="fieldCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelDescription" runat="server" /></td><td><asp:Label ID="fieldDescription" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringAnalysis %></h4>
<table>
<tr><td><asp:Label ID="labelStage" runat="server" /></td><td><asp:Label ID="fieldStage" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelConfidence" runat="server" /></td><td><asp:Label ID="fieldConfidence" runat="server" /></td></tr>
</table>
<asp:Label ID="lblKeyFieldsLabel" runat="server" /> <asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label ID="labelKeyFields" runat="server" />
<h4><%= interfaceStringDetails %></h4>
<asp:Label ID="labelOpportunityDetails" runat="server" />
</asp:Panel>
<asp:Panel ID="panelStatus" runat="server">
<input type="hidden" id="hidStatus" runat="server" />
<input type="hidden" id="hidAlreadyClosed" runat="server" />
<input type="hidden" id="hidCloseDate" runat="server" />
<h4><%= interfaceStringCreationCloseDate %></h4>
<table>
<tr><td><asp:Label ID="labelCreatedDate" runat="server" /></td><td><asp:Label ID="fieldCreatedDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCloseDate" runat="server" /></td><td><asp:Label ID="fieldCloseDate" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringCurrWorkingStatus %></h4>
<table>
<tr><td><asp:Label ID="labelStatus" runat="server" /></td><td><asp:Label ID="fieldStatus" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringCompDetails %></h4>
<table>
<tr><td><asp:Label ID="labelCompletionDate" runat="server" /></td><td><asp:TextBox ID="fieldCompletionDate" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="labelReason" runat="server" /></td><td><asp:DropDownList ID="fieldReason" runat="server" Enabled="false" /></td></tr>
<tr><td><asp:Label ID="labelComment" runat="server" /></td><td><asp:TextBox ID="fieldComment" runat="server" TextMode="MultiLine" ReadOnly="true" /></td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
