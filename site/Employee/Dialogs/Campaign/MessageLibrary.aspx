<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Campaign.MessageLibrary" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Message library</title>
<script type="text/javascript">
function currentMsgKey() { return document.getElementById('currentKey').value; }
function openMsgDlg(url) { window.open(url, '_blank', 'width=640,height=560,resizable=yes,scrollbars=yes'); return false; }
function OnPropButtonClick() { return currentMsgKey() ? openMsgDlg('CampaignMessageProperties.aspx?mode=PROP&key=' + encodeURIComponent(currentMsgKey())) : false; }
function OnSaveButtonClick() { return currentMsgKey() ? openMsgDlg('CampaignMessageProperties.aspx?mode=SAVEAS&key=' + encodeURIComponent(currentMsgKey())) : false; }
function OnEditButtonClick() { return currentMsgKey() ? openMsgDlg('MessageEditor.aspx?src=grid&key=' + encodeURIComponent(currentMsgKey())) : false; }
function OnDeleteButtonClick() { document.getElementById('hidSelectedValues').value = currentMsgKey(); return currentMsgKey() != ''; }
window.onload = function () { var g = document.getElementById('MessageGrid'); if (!g) return; for (var i = 1; i < g.rows.length; i++) g.rows[i].onclick = function () { var k = this.getElementsByTagName('span'); if (k.length) document.getElementById('currentKey').value = k[k.length - 1].innerHTML; }; };
</script></head>
<body>
<form id="MsgLibForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="hidSource" runat="server" />
<input type="hidden" id="hidNoRetrieveKeys" runat="server" />
<input type="hidden" id="hidNoModifyKeys" runat="server" />
<input type="hidden" id="hidEditorDocLoaded" runat="server" />
<input type="hidden" id="hidOverwriteWarning" runat="server" />
<asp:DataGrid ID="MessageGrid" runat="server" AutoGenerateColumns="false"><Columns><asp:BoundColumn DataField="Name" /><asp:BoundColumn DataField="Column2" /><asp:TemplateColumn><ItemTemplate><asp:Label ID="lblHiddenKey" runat="server" Text='<%# DataBinder.Eval(Container.DataItem, "HiddenKey") %>' /></ItemTemplate></asp:TemplateColumn></Columns></asp:DataGrid>
<asp:Button ID="RetrieveButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" />
<asp:Button ID="ModifyButton" runat="server" />
<asp:Button ID="SaveAsButton" runat="server" />
<asp:Button ID="ImportButton" runat="server" />
<asp:Button ID="ExportButton" runat="server" />
<asp:Button ID="DeleteButton" runat="server" />
<asp:Table ID="Table4" runat="server" />
<asp:Table ID="Table3" runat="server" />
<asp:Table ID="Table2" runat="server" />
<asp:Table ID="Table999" runat="server" />
</form>
</body>
</html>
