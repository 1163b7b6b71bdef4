<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.MoveTo" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">function doSubmit() { if (window.opener) window.opener.location.reload(); window.close(); }</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="FieldsList" runat="server" Visible="false" />
<div style="height:300px"><asp:PlaceHolder ID="IFramePlaceHolder" runat="server" /></div>
<asp:Button ID="OkButton" runat="server" /> <asp:Button ID="CancelButton" runat="server" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
