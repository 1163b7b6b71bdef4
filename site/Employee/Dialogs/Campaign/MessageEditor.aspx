<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Campaign.MessageEditor" %>
<%@ Register TagPrefix="ked" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ksp" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head><title>Message editor</title>
<script type="text/javascript">
function saveNewActivityMessageBody() { document.getElementById('hidCloseAfterSave').value = 'true'; return true; }
function OnCloseWindow() { window.close(); return false; }
// The editor's merge-field button: the dialog lists the entries' fields with the campaign's (cmsg); the field goes in at the caret.
function callMergeFieldDlg(abEntryKey) { window.open('../SelectMergeFieldsDlg.aspx?ownertype=1&targ=cmsg&abentrykey=' + encodeURIComponent(abEntryKey), 'mergefields', 'width=420,height=520,resizable=yes'); return false; }
function mergeFieldChosen(v) { var e = document.getElementById('UltimateEditor1'), p = e.selectionStart; e.value = e.value.substring(0, p) + v + e.value.substring(e.selectionEnd); }
function window_close(key) { if (key && window.opener && typeof window.opener.setMessageBody == 'function') window.opener.setMessageBody(key); window.close(); }
</script></head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="hidHtmlMode" runat="server" />
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="hidSource" runat="server" />
<input type="hidden" id="hidForceReload" runat="server" />
<input type="hidden" id="hidCurrentKeyToBringIn" runat="server" />
<input type="hidden" id="hidFilename" runat="server" />
<input type="hidden" id="hidSaved" runat="server" />
<input type="hidden" id="hidCloseAfterSave" runat="server" />
<input type="hidden" id="hidTypeOfSave" runat="server" />
<input type="hidden" id="hidMid" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server">
</asp:Panel>
<asp:Label ID="lblMessageFormatPrompt" runat="server" />
<asp:DropDownList ID="ddlMessageFormat" runat="server" />
<div id="additionalControls" runat="server"></div>
<ked:UltimateEditor ID="UltimateEditor1" runat="server" />
<ksp:UltimateSpell ID="UltimateSpell" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="buttons" runat="server" /></asp:TableRow></asp:Table>
</form>
</body>
</html>
