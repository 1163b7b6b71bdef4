<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Content.CompanyLibrary" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Company Library</title>
<script>
function libVal(id) { return document.getElementById(id).value; }
function tvwCmpLib_NodeImgClick(key, parentKey, isItem) {
	document.getElementById('hidCurrentNodeKey').value = key;
	document.getElementById('hidCurrentNodeType').value = isItem;
	document.getElementById('hidSelectedNodeKeys').value = key;
	document.getElementById('hidCurrentNodeParentKey').value = parentKey;
}
function tvwCmpLib_NodeCheckboxClick(key) {
	var keys = [], boxes = document.querySelectorAll("input[id^='ck_']");
	for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) keys.push(boxes[i].id.substring(3));
	document.getElementById('hidSelectedNodeKeys').value = keys.join('|');
}
function renameExpander(id, text) {
	var row = document.getElementById(id);
	while (row && row.tagName != 'TR') row = row.parentNode;
	var imgs = row ? row.getElementsByTagName('img') : [];
	for (var i = 0; i < imgs.length; i++) if (imgs[i].parentNode.tagName == 'A' && /TreeView/.test(imgs[i].parentNode.href)) imgs[i].alt = imgs[i].title = text;
}
function libDownload() {
	if (libVal('hidCurrentNodeType') != '1' || libVal('hidCurrentNodeKey') == '') { alert(JSS_MsgSelDocDownload); return false; }
	window.open('CompanyLibrary/DocDownload.aspx?key=' + libVal('hidCurrentNodeKey'), '_blank');
	return false;
}
function libDlg(url, cmd) {
	var folder = libVal('hidCurrentNodeType') == '1' ? '' : decodeURIComponent(libVal('hidCurrentNodeKey'));
	var item = decodeURIComponent(libVal('hidCurrentNodeKey'));
	if (folder == '') folder = libVal('hidRootNodeKey');
	if (libVal('hidCurrentNodeKey') == '') document.getElementById('hidCurrentNodeKey').value = libVal('hidRootNodeKey');
	var w = window.open('../Dialogs/CompanyLibrary/' + url.replace('{f}', encodeURIComponent(folder)).replace('{i}', encodeURIComponent(item)).replace('{p}', encodeURIComponent(decodeURIComponent(libVal('hidCurrentNodeParentKey')))), 'libdlg');
	var t = setInterval(function () { if (w.closed) { clearInterval(t); document.getElementById('hidSubmitCmd').value = cmd; document.forms[0].submit(); } }, 500);
	return false;
}
function editNote(key) {
	document.getElementById('hidCurrentNodeKey').value = key;
	document.getElementById('hidCurrentNodeType').value = '1';
	return libDlg('AddCompanyLibItem.aspx?type=note&existingNote={i}', 'refresh');
}
var iSearchPos = -1;
function MoveToNextSearchResult(first) {
	if (first) iSearchPos = -1;
	for (var n = 0; n < searchIndexArray.length; n++) {
		iSearchPos = (iSearchPos + 1) % searchIndexArray.length;
		var k = searchIndexArray[iSearchPos];
		if (k.indexOf('___SELECTED') < 0) continue;
		var td = document.getElementById('td_' + k.replace('___SELECTED', ''));
		if (td) { td.onclick(); td.scrollIntoView(); }
		return;
	}
}
</script></head>
<body>
<form id="CompLibraryForm" runat="server">
<asp:ScriptManager ID="TreeViewScriptManager" runat="server" />
<input type="hidden" id="hidSubmitCmd" runat="server" />
<input type="hidden" id="hidCurrentNodeKey" runat="server" />
<input type="hidden" id="hidRootNodeKey" runat="server" />
<input type="hidden" id="hidCurrentNodeParentKey" runat="server" />
<input type="hidden" id="hidCurrentNodeType" runat="server" />
<input type="hidden" id="hidSelectedNodeKeys" runat="server" />
<input type="hidden" id="hidSearchedNodeKeys" runat="server" />
<input type="hidden" id="hidTreeViewWidth" runat="server" />
<input type="hidden" id="hidSplitterLoc" runat="server" />
<input type="hidden" id="DocKeyToDownload" runat="server" />
<input type="hidden" id="DocFileNameToDownload" runat="server" />
<input type="hidden" id="CurrentFolderKey" runat="server" />
<input type="hidden" id="hidTimerStarted" runat="server" />
<asp:CustomValidator ID="vcmError" runat="server" Display="None" />
<asp:ValidationSummary ID="vsmMessage" runat="server" />
<asp:PlaceHolder ID="WarningPanel" runat="server" />
<div>
  <asp:Label ID="labelNew" runat="server" />
  <vw:ImageLinkButton ID="mnuImbAddDoc" runat="server" OnClientClick="return libDlg('AddCompanyLibItem.aspx?type=doc&parentKey={f}', 'refreshByAdd');" />
  <vw:ImageLinkButton ID="mnuImbAddNote" runat="server" OnClientClick="return libDlg('AddCompanyLibItem.aspx?type=note&parentKey={f}', 'refreshByAdd');" />
  <vw:ImageLinkButton ID="mnuImbAddFolder" runat="server" OnClientClick="return libDlg('NewFolder.aspx?parentKey={f}', 'refreshByAdd');" />
  <vw:ImageLinkButton ID="mnuImbDelete" runat="server" />
  <vw:ImageLinkButton ID="mnuImbEmailDoc" runat="server" />
  <vw:ImageLinkButton ID="mnuImbProp" runat="server" OnClientClick="return libDlg('ModifyCompanyLibItemProp.aspx?key={i}&parent={p}', 'refresh');" />
  <vw:ImageLinkButton ID="mnuImbMoveTo" runat="server" OnClientClick="return libDlg('MoveCompanyLibItem.aspx', 'refresh');" />
  <asp:CheckBox ID="mnuCkPreview" runat="server" />
  <span id="ddCompLibSearchFilename" runat="server" onclick="libDlg('searchcompanylibrary.aspx?fld=fn&elf={f}', 'search');"></span>
  <span id="ddCompLibSearchAuthor" runat="server" onclick="libDlg('searchcompanylibrary.aspx?fld=au&elf={f}', 'search');"></span>
  <span id="ddCompLibSearchCreationDate" runat="server" onclick="libDlg('searchcompanylibrary.aspx?fld=cd&elf={f}', 'search');"></span>
  <span id="ddCompLibSearchLastModifiedDate" runat="server" onclick="libDlg('searchcompanylibrary.aspx?fld=md&elf={f}', 'search');"></span>
  <span id="ddCompLibClearSearch" runat="server"></span>
  <span id="ddActions_Download" runat="server" onclick="libDownload();"></span>
  <span id="ACTION_TIMETASK" runat="server" onclick="window.open('../Dialogs/TimerHelper.aspx', '_blank', 'width=400,height=300');"></span>
</div>
<table width="100%"><tr>
<td valign="top">
  <div id="treeDiv" runat="server">
    <asp:UpdatePanel ID="TreeViewUpdatePanel" runat="server"><ContentTemplate>
      <asp:TreeView ID="TreeViewControl" runat="server" OnTreeNodePopulate="PopulateFolderNode" OnTreeNodeExpanded="ModifyTreeNodeState" OnTreeNodeCollapsed="ModifyTreeNodeState" />
    </ContentTemplate></asp:UpdatePanel>
  </div>
</td>
<td id="MainCell" runat="server" valign="top">
  <div id="divRight" runat="server">
    <span id="lblSearchDocs" runat="server"></span>
    <select id="SelectedDocList" runat="server" size="5"></select>
    <input type="button" id="DownloadBtn" runat="server" value="Download" onclick="return libDownload();" />
  </div>
</td>
<td id="tdPreview" runat="server" valign="top">
  <div id="divPreview" runat="server">
    <asp:Label ID="lblNoteText" runat="server" />
    <asp:TextBox ID="txtNoteText" runat="server" TextMode="MultiLine" ReadOnly="true" />
  </div>
</td>
</tr></table>
</form>
</body>
</html>
