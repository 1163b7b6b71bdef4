<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.FavoriteListsProperties" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head id="head" runat="server"><title>Favorite List Properties</title><script type="text/javascript">
// The list stored (its key), or the dialog left: the window that opened it is told the answer.
function window_close(r) { if (r != 'canceled' && r != 'exception' && r != 'sessionexpired' && window.opener && window.opener.dialogDone) window.opener.dialogDone(r); window.close(); }
// The window that opened the dialog, whose selected values copySelectedValues reads.
var dialogArguments = window.opener;
function validateInput(n) { return true; }
function showWaitMessage(text) { window.status = text; document.body.style.cursor = 'wait'; }
function unShowWaitMessage() { window.status = ''; document.body.style.cursor = ''; }
// Everyone with full access (*) may read too: the read-access list follows the full-access list.
function controlReadAccess(readOnly) { if (document.getElementById('fieldFullAccess').value == '*') document.getElementById('fieldReadAccess').value = '*'; }
</script></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidDispWarningMsg" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="labelFullAccess" runat="server" />
<asp:DropDownList ID="fieldFullAccess" runat="server" />
<asp:Label ID="Label16" runat="server" />
<asp:Label ID="labelReadAccess" runat="server" />
<asp:DropDownList ID="fieldReadAccess" runat="server" />
<asp:Label ID="lblColSetupSectName" runat="server" />
<asp:Label ID="lblColSetupTitle" runat="server" />
<asp:DropDownList ID="ddlColSetups" runat="server" OnSelectedIndexChanged="ddlColSetups_SelectedIndexChanged" AutoPostBack="true" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<div id="btnSpellDiv" runat="server"></div>
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
