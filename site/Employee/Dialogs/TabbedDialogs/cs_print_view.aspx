<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.CSPrintView" %>
<!DOCTYPE html>
<html>
<head><title>Case</title></head>
<body>
<form id="Form1" runat="server">
<asp:Panel id="panelExpiredSession" runat="server" />
<asp:Label id="labelCompany" runat="server" />
<asp:Label id="fieldCompany" runat="server" />
<asp:Label id="labelContact" runat="server" />
<asp:Label id="fieldContact" runat="server" />
<asp:Label id="labelNumber" runat="server" />
<asp:Label id="fieldNumber" runat="server" />
<asp:Label id="labelElapsedTime" runat="server" />
<asp:Label id="fieldElapsedTime" runat="server" />
<asp:Label id="labelProduct" runat="server" />
<asp:Label id="fieldProduct" runat="server" />
<asp:Label id="labelCategory" runat="server" />
<asp:Label id="fieldCategory" runat="server" />
<asp:Label id="labelSubject" runat="server" />
<asp:Label id="fieldSubject" runat="server" />
<asp:Label id="labelDescription" runat="server" />
<asp:Label id="fieldDescription" runat="server" />
<asp:Label id="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList id="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label id="labelKeyFields" runat="server" />
<asp:Label id="labelCaseDetails" runat="server" />
<asp:Label id="labelCloseDate" runat="server" />
<asp:Label id="fieldCloseDate" runat="server" />
<asp:Label id="labelClosedBy" runat="server" />
<asp:Label id="fieldClosedBy" runat="server" />
<asp:Label id="labelNotes" runat="server" />
<asp:Label id="labelArticleNumber" runat="server" />
<asp:Label id="fieldArticleNumber" runat="server" />
<asp:Label id="labelArticleTitle" runat="server" />
<asp:Label id="fieldArticleTitle" runat="server" />
<asp:Label id="labelBillingType" runat="server" />
<asp:Label id="fieldBillingType" runat="server" />
<asp:Label id="labelBillableTime" runat="server" />
<asp:Label id="fieldBillableTime" runat="server" />
<asp:Label id="labelBillingRate" runat="server" />
<asp:Label id="fieldBillingRate" runat="server" />
<asp:Label id="labelCaseFee" runat="server" />
<asp:Label id="fieldCaseFee" runat="server" />
<asp:Panel id="panelViewBasicInfo" runat="server" />
<asp:Panel id="printViewPanel" runat="server" />
<asp:Label id="lblKeyFields" runat="server" />
</form>
</body>
</html>
