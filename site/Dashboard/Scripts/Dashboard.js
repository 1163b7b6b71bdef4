// The Dashboard portal's client script: the content page's toolbar opens the dialogs, and each dialog's
// answer (window.returnValue, set as it closes) comes back to the page that opened it.
function $id(id) { return document.getElementById(id); }
if (!window.showModalDialog) window.showModalDialog = function (url) { window.open(url, '_blank', 'width=720,height=600,resizable=yes,scrollbars=yes'); };
window.addEventListener('unload', function () {
	if (window.opener && window.opener.dialogClosed && window.returnValue !== undefined) window.opener.dialogClosed(window.returnValue);
});
function openDialog(url, done) {
	window.dialogClosed = function (value) { window.dialogClosed = null; done(value); };
	window.open(url, '_blank', 'width=720,height=600,resizable=yes,scrollbars=yes');
	return false;
}
function post(url, done) { var x = new XMLHttpRequest(); x.open('POST', url, true); x.onload = function () { done(x.responseText); }; x.send(); }
function refresh(cmd) { $id('hidRefreshCmd').value = cmd; document.forms[0].submit(); }
function changed(value) { return value && value != 'notModified'; }
// the dialogs' messages (SessionManagement.Alert)
function ALERT(msg) { alert(msg); }
// the content page's toolbar
// Save answers its message, led by the flag "1" where the dashboard's name was changed before
function dashboardSave() { post('Save.aspx?order=' + encodeURIComponent($id('hidOrder').value), function (t) { alert(t.replace(/^1/, '')); refresh('save'); }); return false; }
function dashboardSaveAs() {
	return openDialog('../Dialogs/saveas.aspx', function (name) {
		if (name) post('Save.aspx?order=' + encodeURIComponent($id('hidOrder').value) + '&name=' + name, function (t) { alert(t); refresh('saveAs'); });
	});
}
function dashboardWizard() { return openDialog('../Dialogs/DashboardWizard.aspx?order=' + encodeURIComponent($id('hidOrder').value), function (v) { if (changed(v)) refresh('newDashboard'); }); }
function dashboardProperties() { return openDialog('../Dialogs/Properties/DashboardProperties.aspx', function (v) { if (changed(v)) { $id('hidDashboardPropertiesModified').value = 'true'; refresh('properties'); } }); }
function dashboardImport() { return openDialog('../Dialogs/Import.aspx', function (v) { if (v) refresh(v); }); }
function dashboardPrint() { $id('hidMode').value = 'print'; window.print(); return false; }
// the content page: once loaded, each indicator's value is read again (BackgroundWorker.aspx) and its image reloaded
function indicatorDivs() { return document.querySelectorAll('div[maxtype="maxindicator"]'); }
function layoutOrder() {
	var order = '', divs = indicatorDivs();
	for (var i = 0; i < divs.length; i++) {
		var td = divs[i].parentNode;
		order += divs[i].id.replace('indicator_div_', '') + '|' + td.id + '|' + (td.querySelector('div[maxtype="maxindicator"]') == divs[i] ? '0' : '1') + '|';
	}
	return order;
}
function refreshIndicators(divs, i) {
	if (i >= divs.length) return;
	var id = divs[i].id.replace('indicator_div_', ''), img = $id('indicatorImg_' + id), m = img && /RuntimeID=([^&]+)/.exec(img.src);
	if (!m) { refreshIndicators(divs, i + 1); return; }
	var x = new XMLHttpRequest();
	x.open('GET', 'BackgroundWorker.aspx?order=' + encodeURIComponent($id('hidOrder').value) + '&indicatorID=' + encodeURIComponent(id) + '&runtimeID=' + m[1], true);
	x.onload = function () {
		if (x.responseText == 'sessionExpired') { $id('hidSessionExpired').value = '1'; return; }
		var loading = $id('loadingDiv_' + id);
		if (loading) loading.style.display = 'inline';
		img.src = img.src.replace(/&refresh=\d+/, '') + '&refresh=' + new Date().getTime();
		refreshIndicators(divs, i + 1);
	};
	x.send();
}
window.addEventListener('load', function () {
	if (!$id('DashboardsForm') || indicatorDivs().length == 0) return;
	$id('hidOrder').value = layoutOrder();
	refreshIndicators(indicatorDivs(), 0);
});
// the dialogs
function ImgOnload(id) { var d = $id('loadingDiv_' + id); if (d) d.style.display = 'none'; }
function isIndicatorLoading(div) { var d = $id('loadingDiv_' + div.id.replace('indicator_div_', '')); return d != null && d.style.display != 'none'; }
function IndicatorProperties(type, id) {
	var folder = location.pathname.indexOf('/Content/') >= 0 ? '../Dialogs/Properties/' : '';
	return openDialog(folder + 'IndicatorProperties.aspx?indicatorType=' + type + '&indicatorID=' + id, function (v) { if (changed(v)) { $id('hidIndicatorsModified').value = 'true'; document.forms[0].submit(); } });
}
function Delete(id) {
	post('../../Content/delete.aspx?dashboardID=' + encodeURIComponent(id), function () { window.returnValue = 'deleted'; window.close(); });
	return false;
}
// the wizard: Next leaves a step only with its required entry (the page's own messages)
function missing(id) { var c = $id(id); return c && !c.disabled && c.offsetParent !== null && c.value.replace(/\s/g, '') == ''; }
function stepRefused(step) {
	if (step == '1' && missing('txtDashboardName')) return JSS_MsgEmptyDashboardName;
	if (step == '2' && missing('txtIndicatorName')) return JSS_MsgEmptyIndicatorName;
	if (step == '4' && ($id('rbUseSQLMetric') || {}).checked && missing('ddlSQLMetric')) return JSS_MsgEmptyMetricName;
	if (step == '14' && missing('txtReportURL')) return JSS_MsgEmptyReportURL;
	return null;
}
function SetCurrPage(direction, page) {
	var refused = direction == 'next' ? stepRefused($id('CurrentPage').value) : null;
	if (refused) { alert(refused); if (window.event) window.event.preventDefault(); return false; }
	$id('CurrentPage').value = page;
	return true;
}
// the wizard's products and categories: the table-field editor (the Employee portal's page, served here as
// Dialogs/EditTableUDF.aspx) answers the values picked (for products followed by "|" and the categories left chosen,
// which fill the related box), which the button posts in UdfNewValue ("null" when cancelled)
function ShowTableUDFValue(entryKey, defKey, mode, fieldId, relatedDefKey, relatedFieldId) {
	var button = window.event.currentTarget;
	window.dialogDone = function (value) {
		var values = String(value).split('|');
		window.dialogDone = null;
		if (relatedFieldId && values.length > 1) $id(relatedFieldId).value = values[1];
		$id('UdfNewValue').value = values[0];
		button.onclick = null;
		button.click();
	};
	window.open('EditTableUDF.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, '_blank', 'width=460,height=360,resizable=yes');
	return false;
}
function EnableNextAndFinishButton(next) { $id('btnNext').disabled = !next; $id('btnFinish').disabled = next; }
function onFinish() { }
function SelectImage(id, type) {
	if (type === undefined) {
		$id('hidSelectedImgFilename').value = id;
		var style = parent.document.getElementById('hidStyleImgFilename');
		if (style) style.value = id;
		return;
	}
	$id('hidSelectedIndicatorImg').value = id;
	$id('hidIndicatorDisplayType').value = type;
}
// the access lists: in read-only mode (the page's hidden field, or the mode the page gives) the read access stays as it is
function controlReadAccess(mode, full, read) {
	var readOnly = typeof mode == 'number' ? mode != 0 : ($id(mode) || {}).value == '1';
	var list = $id(read || 'ddlReadAccess');
	if (list) list.disabled = readOnly;
}
