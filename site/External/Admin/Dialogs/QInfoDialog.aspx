<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.QInfoDialog" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">var udfs = new Array();</script>
</head>
<body>
<form id="QInfoForm" runat="server">
<h3 id="innerTitle" runat="server"></h3>
<p><%= interfaceStringHint %></p>
<input type="hidden" id="hidGroups" runat="server" />
<input type="hidden" id="hidLinks" runat="server" />
<asp:PlaceHolder ID="scriptPlaceHolder" runat="server" />
<asp:Button ID="btnOK" runat="server" Text="OK" /> <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
</form>
</body>
</html>
