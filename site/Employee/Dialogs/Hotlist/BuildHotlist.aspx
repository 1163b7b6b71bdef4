<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Hotlist.BuildHotlist" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head><title>Build list</title>
<script type="text/javascript">
// The dialog's answer ('1' a custom range stored) goes to the hot list.
function window_close(v) { window.returnValue = v; if (window.opener && window.opener.buildListDone) window.opener.buildListDone(v); window.close(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidStartDate" runat="server" />
<input type="hidden" id="hidEndDate" runat="server" />
<asp:Label ID="StartDateLabel" runat="server" />
<vw:MaxDatePicker ID="StartDateTextBox" runat="server" />
<asp:Label ID="EndDateLabel" runat="server" />
<vw:MaxDatePicker ID="EndDateTextbox" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
