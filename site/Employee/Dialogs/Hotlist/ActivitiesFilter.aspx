<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.ActivitiesFilter" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Activities filter</title>
<script type="text/javascript">
// The dialog closes with its answer in returnValue ('1' a custom range stored, '2' none): the activities list goes on with it.
window.addEventListener('pagehide', function () { if (window.returnValue && window.opener && window.opener.buildListDone) window.opener.buildListDone(window.returnValue); });
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="hidStartDate" runat="server" />
<input type="hidden" id="hidEndDate" runat="server" />
<vw:MaxDatePicker ID="StartDateTextBox" runat="server" />
<vw:MaxDatePicker ID="EndDateTextbox" runat="server" />
<asp:Label ID="StartDateLabel" runat="server" />
<asp:Label ID="EndDateLabel" runat="server" />
<asp:TextBox ID="textSearchText" runat="server" />
<asp:Label ID="textSearchLabel" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
