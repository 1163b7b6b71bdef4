<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.OpportunityRelated.SearchCommonFields" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>SearchCommonFields</title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="HiddenFieldPartner" runat="server" />
<asp:DropDownList ID="FieldLeader" runat="server" />
<asp:TextBox ID="FieldPartner" runat="server" />
<asp:Button ID="PartnerPicker" runat="server" />
<vw:MaxDatePicker ID="FieldCloseDateFrom" runat="server" />
<vw:MaxDatePicker ID="FieldCloseDateTo" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
