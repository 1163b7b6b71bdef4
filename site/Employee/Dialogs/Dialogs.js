// A dialog's answer: a dialog hands its window.returnValue (set by window_close(value) or by the page's own script)
// as it closes to the dialogDone of the window that opened it; openDialog sets that to the opener's callback.
// An opener without one is shown again (its list) when the answer is anything but empty or "0".
// The tabbed dialogs' toolbars call it with the dialog's size instead of a callback: openDialog(url, width, height).
function openDialog(url, done, height) {
	window.dialogDone = typeof done != 'function' ? null : function (value) { window.dialogDone = null; setTimeout(function () { done(value); }, 0); };
	window.open(url, '_blank', 'width=' + (height ? done : 720) + ',height=' + (height || 600) + ',resizable=yes,scrollbars=yes');
	return false;
}
function window_close(value) { if (value !== undefined) window.returnValue = value; window.close(); }
window.addEventListener('pagehide', function () {
	var opener = window.opener, value = window.returnValue;
	if (value === undefined || !opener || opener.closed) return;
	if (opener.dialogDone) opener.dialogDone(value);
	else if (value && value != '0') opener.location.href = opener.location.href;
});
// Posts the page back as a click on the button, past the button's own client script.
function postBack(id) { var button = document.getElementById(id); button.onclick = null; button.click(); }

// The folder of the Employee dialogs (this script's): the helpers below open their dialogs from it, whichever page calls them.
var dialogsFolder = document.currentScript.src.replace(/[^\/]*$/, '');
// The box that a page's script puts the caret in (StaticClasses.JavaScript.SetFocusOn).
function setFocus(id) { var e = document.getElementById(id); if (e) e.focus(); }
// A command of a toolbar menu closes the menu.
function HideMenu(id) { var menu = document.getElementById(id); if (menu) menu.style.display = 'none'; }
// A field of a basic tab (or its label) clicked shows the field's "..." button.
function showUdfBtn(labelId, fieldId, buttonId) { var button = document.getElementById(buttonId); if (button) button.style.display = ''; return true; }
// A field's value editors: the value chosen goes into the field box named (a basic tab's), else the page is shown
// again (the field tab, whose list shows what the editor kept).
function openUdfEditor(url, fieldId) {
	return openDialog(dialogsFolder + url, function (value) {
		var field = document.getElementById(fieldId);
		if (field && field.tagName == 'INPUT') { if (value != null) field.value = value; }
		else document.forms[0].submit();
	});
}
function ShowSimpleUDFValue(entryKey, defKey, mode, fieldId) { return openUdfEditor('editsimpleudf.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, fieldId); }
function ShowTableUDFValue(entryKey, defKey, mode, fieldId) { return openUdfEditor('UDF/EditTableUDF.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, fieldId); }
// A global edit tab's pickers: the "..." button clicked is posted back once the picker answers, and its server code
// shows what was picked. The entry picker's answer is the key of the entry picked, put in the hidden field named.
function OpenContactIndividualPickerDlg(parentKey, keyFieldId) {
	var button = window.event.target.id;
	return openDialog(dialogsFolder + 'entrypicker.aspx?key=' + parentKey, function (key) { document.getElementById(keyFieldId).value = key; postBack(button); });
}
// The table field's editor keeps the values chosen with the dialog's fields; its answer is null when cancelled. The
// field tab's list calls it from a field's cells (fieldId is then the value cell's, with the remove cell's and whether
// the remove cell was clicked), to show the answer there (its text).
function OpenTableUDFValueDlg(entryKey, defKey, mode, fieldId, removeCellId, isRemove) {
	var button = window.event.target;
	return openDialog(dialogsFolder + 'UDF/EditTableUDF.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode + (removeCellId ? '&col=' + (isRemove ? 'remove' : 'edit') : ''), function (value) {
		var text = document.createElement('span'); text.textContent = value;
		if (value != null && removeCellId) showUdfCells(fieldId, removeCellId, isRemove, text.innerHTML);
		else if (value != null && button.type == 'submit') postBack(button.id);
	});
}
// The global edits' field list: a field's value cell (isRemove false) or remove cell opens its editor ("col" tells the
// editor which, and it keeps the value picked with the dialog's fields for Save, to add/replace or to remove); the
// value picked (HTML) shows in the cell clicked and the other cell is emptied. A row under the mouse is highlighted.
function OpenSimpleUDFValueDlg(entryKey, defKey, mode, valueCellId, removeCellId, isRemove) {
	return openDialog(dialogsFolder + 'editsimpleudf.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode + '&col=' + (isRemove ? 'remove' : 'edit'), function (value) { showUdfCells(valueCellId, removeCellId, isRemove, value); });
}
function showUdfCells(valueCellId, removeCellId, isRemove, html) {
	document.getElementById(valueCellId).innerHTML = isRemove ? '' : html;
	document.getElementById(removeCellId).innerHTML = isRemove ? html : '';
}
function selectUdfTreeNode(node) { node.style.backgroundColor = '#dde4ee'; }
function deselectUdfTreeNode(node) { node.style.backgroundColor = ''; }
// The opportunities' global edit's competitor and partner buttons fill their field with the picker's answer
// (GBI(field).value = openCompetitorPicker(); return true): the click posts nothing; the entry picker (competitors
// or partners) opens, and the entry picked is put in that field and posted as the button's click.
function GBI(id) { return document.getElementById(id); }
function openCompetitorPicker() { return pickEntryForButton(2); }
function openPartnerPicker() { return pickEntryForButton(1); }
function pickEntryForButton(partners) {
	var button = window.event.target, field = /GBI\('([^']*)'\)/.exec(button.getAttribute('onclick'))[1];
	button.form.addEventListener('submit', function (e) { e.preventDefault(); }, { once: true });
	openDialog(dialogsFolder + 'entrypicker.aspx?type=all&partners=' + partners, function (key) { if (key) { GBI(field).value = key; postBack(button.id); } });
	return '';
}
// The actions of a record's dialog (its key URL-encoded): a task, an appointment linked with the record, a message
// to the address given ("1": the entry's own), a map of its address, a call made or received, a task's timer.
function createTask(key) { return openDialog(dialogsFolder + 'Hotlist/HotlistTask.aspx?mode=new&fromDialog=1&Key=' + key, 560, 520); }
function createAppt(key, showAs) { return openDialog(dialogsFolder + 'TabbedDialogs/Appointment.aspx?TabDialog=Appointment&s=Appointment&linkKey=' + key, 700, 560); }
function writeEmail(key, address) {
	if (!emailOk) { alert(JSS_MsgEmailNotSetupProfile); return false; }
	return openDialog(dialogsFolder + 'EmailDialog/SendEmail.aspx?e=' + encodeURIComponent(address) + '&k=' + key, 760, 600);
}
function openDrawMapDialog(key) { return openDialog(dialogsFolder + 'DrawMap.aspx?selectedEntryKey=' + key, 460, 420); }
function openPhoneMakeCallFromDialog(key, gridId) { return openPhoneDialer('gridID=' + gridId + '&selectedEntryKey=' + key); }
function openPhoneTimerFromDialog(key, gridId) { return openPhoneDialer('mode=RECEIVE&gridID=' + gridId + '&selectedEntryKey=' + key); }
function openTimerHelperDialog(gridId, key) { openDialog(dialogsFolder + 'TimerHelper.aspx?gridID=' + gridId + '&selKey=' + key, 420, 300); return true; }
// The phone dialer is kept by the portal's window, which stays while a dialog's page is posted back: a change the
// dialog then stores is written in the call's note.
function phoneTimerHolder() { var w = window; while (w.opener && !w.opener.closed) w = w.opener; return w.top; }
function openPhoneDialer(query) { phoneTimerHolder().phoneTimerDlg = window.open(dialogsFolder + 'PhoneDialer/PhoneDailer.aspx?fromDialog=true&' + query, 'phonetimer', 'width=520,height=560,resizable=yes,scrollbars=yes'); return false; }
function phoneTimerDlgInsertNote(text) { var dialer = phoneTimerHolder().phoneTimerDlg, note = dialer && !dialer.closed && dialer.document.getElementById('txtNote'); if (note) note.value += text; }
// A global edit's rules: the records selected only (true) or all those in the list.
function setUSO(selectedOnly) { document.getElementById('bUpdateSelectedOnly').value = selectedOnly; }
