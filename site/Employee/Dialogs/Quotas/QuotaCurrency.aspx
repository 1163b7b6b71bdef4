<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.Quotas.QuotaCurrency" %>
<!DOCTYPE html>
<html>
<head><title>Currency</title></head>
<body>
<form id="CurrencyForm" runat="server">
<asp:Table ID="CurrencyTable" runat="server" />
<asp:Label ID="CurrencyLabel" runat="server" />
<asp:DropDownList ID="ddlCurrency" runat="server" AutoPostBack="true" />
<asp:TextBox ID="txtCurrencyPrefix" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" Text="OK" />
<asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
