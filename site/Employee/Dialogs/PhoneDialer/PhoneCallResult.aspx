<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_PhoneDailer_PhoneCallResult" %>
<!DOCTYPE html>
<html>
<head><title>Phone Call Result</title>
<script type="text/javascript">
function el(id) { return document.getElementById(id); }
function onLbResults(v) { var lb = el('lbResults'); if (!lb || lb.selectedIndex < 0) return; el('hidHighlightItem').value = lb.value; el('hidSelectedResult').value = lb.options[lb.selectedIndex].text; }
function openItem(mode) { var url = 'PhoneCallResultItem.aspx?mode=' + mode + '&resultListUdfKey=' + encodeURIComponent(el('hidResultUdfKey').value); if (mode == '_MOD') url += '&selectedResultItemKey=' + encodeURIComponent(el('hidHighlightItem').value); window.open(url, 'resultitem', 'width=400,height=260'); return false; }
function confirmDelete() { el('hidDelResponse').value = confirm(typeof JSS_delConfirmation != 'undefined' ? JSS_delConfirmation : 'Delete?') ? 'true' : 'false'; return true; }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<table id="mainTable" runat="server"><tr><td>
<asp:Label ID="lblResults" runat="server" /><br />
<asp:ListBox ID="lbResults" runat="server" Rows="8" onchange="onLbResults(this.value)" />
</td><td>
<asp:Button ID="btnAdd" runat="server" OnClientClick="return openItem('_ADD');" /><br />
<asp:Button ID="btnModify" runat="server" OnClientClick="return openItem('_MOD');" /><br />
<asp:Button ID="btnDelete" runat="server" OnClientClick="return confirmDelete();" />
</td></tr><tr><td colspan="2">
<asp:Button ID="btnOk" runat="server" OnClientClick="onLbResults('');" /> <asp:Button ID="btnCancel" runat="server" />
</td></tr></table>
<input type="hidden" id="hidResultUdfKey" runat="server" />
<input type="hidden" id="hidSelectedResultKey" runat="server" />
<input type="hidden" id="hidSelectedResult" runat="server" />
<input type="hidden" id="hidHighlightItem" runat="server" />
<input type="hidden" id="hidDelResponse" runat="server" />
</form>
</body>
</html>
