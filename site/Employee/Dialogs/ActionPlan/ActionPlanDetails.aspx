<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_ActionPlan_ActionPlanDetails" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false" />
<asp:Panel ID="panelSelectedAPPlanTemplate" runat="server">
<asp:Label ID="lblSelectedAPTemplate" runat="server" /><br />
<asp:Label ID="lblPlanTemplate" runat="server" /> <asp:TextBox ID="txtPlanTemplate" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblDescription" runat="server" /> <asp:TextBox ID="txtTemplateDescription" runat="server" TextMode="MultiLine" ReadOnly="true" />
</asp:Panel>
<asp:Panel ID="panelActionPlanDetails" runat="server">
<asp:Label ID="lblActionPlanDetails" runat="server" /><br />
<asp:Label ID="lblPlanName" runat="server" /> <asp:TextBox ID="txtPlanName" runat="server" /><br />
<asp:Label ID="lblStartDate" runat="server" /> <asp:TextBox ID="txtStartDate" runat="server" /><br />
<asp:Label ID="lblDescription1" runat="server" /> <asp:TextBox ID="txtPlanDescription" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="btnProperties" runat="server" OnClientClick="return false;" />
</asp:Panel>
<div id="btnSpellDiv" runat="server"><ks:UltimateSpell ID="UltimateSpell" runat="server" /></div>
<asp:Panel ID="panelButton" runat="server">
<asp:Button ID="btnOk" runat="server" OnClick="btnOk_Click" /> <asp:Button ID="btnCancel" runat="server" />
</asp:Panel>
</form>
</body>
</html>
