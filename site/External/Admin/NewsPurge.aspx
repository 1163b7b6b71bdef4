<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Admin.NewsPurge" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purge News</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
// Save purges only once the administrator accepts the page's message.
function PresaveConfirm() { return confirm(document.getElementById('hidConfirmMsg').value); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidConfirmMsg" runat="server" />
<asp:Label ID="lblPurgePeriod_1" runat="server" />
<asp:TextBox ID="txtDays" runat="server" />
<asp:Label ID="lblPurgePeriod_2" runat="server" />
<asp:Label ID="lblPurgeImportance" runat="server" />
<asp:CheckBoxList ID="ckblImportanceValues" runat="server" />
<asp:Label ID="lblPurgeOpr" runat="server" />
<asp:RadioButtonList ID="rbOperation" runat="server" />
<asp:Button ID="btnSave" runat="server" OnClick="btnSave_Click" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Panel ID="Panel1" runat="server" />
<input type="hidden" id="currMode" runat="server" />
<asp:RequiredFieldValidator ID="Requiredfieldvalidator1" runat="server" ControlToValidate="txtDays" />
<asp:CompareValidator ID="Comparevalidator1" runat="server" ControlToValidate="txtDays" Operator="DataTypeCheck" Type="Integer" />
<asp:CompareValidator ID="Comparevalidator4" runat="server" ControlToValidate="txtDays" Operator="GreaterThanEqual" ValueToCompare="0" Type="Integer" />
</form>
</body>
</html>
