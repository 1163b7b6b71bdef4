<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Dialogs.Quotas.SetMilestoneWeight" %>
<!DOCTYPE html>
<html>
<head><title><%= interfaceStringDialogTitle %></title></head>
<body>
<form id="WeightForm" runat="server">
<asp:Table ID="WeightTable" runat="server" />
<asp:Label ID="WeightLabel" runat="server" />
<asp:TextBox ID="WeightTextbox" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="OkButton" runat="server" Text="OK" />
<asp:Button ID="CancelButton" runat="server" Text="Cancel" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
