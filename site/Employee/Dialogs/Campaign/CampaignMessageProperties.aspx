<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Campaign.CampaignMessageProperties" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ksp" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="myTitle" runat="server">Message properties</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSumbitted" runat="server" />
<input type="hidden" id="hidHtmlFromEditor" runat="server" />
<input type="hidden" id="hidFormatFromEditor" runat="server" />
<input type="hidden" id="hidDlgMode" runat="server" />
<input type="hidden" id="hidKey" runat="server" />
<input type="hidden" id="hidSelectedValues" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="labelFullAccess" runat="server" />
<asp:DropDownList ID="fieldFullAccess" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Table ID="Table9" runat="server" />
<ksp:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Table ID="Table2" runat="server" />
</form>
</body>
</html>
