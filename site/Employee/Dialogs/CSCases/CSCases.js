// The case and knowledge-base dialogs' script (the case dialog, the resolve dialog, the cases' basic-field search, the
// article dialog, the article search and the article browser).
// A modal dialog opens in a window of its own: the click that opens it gets no answer yet and goes no further (no
// post-back); once the dialog hands back its answer (its window_close(value) calls the opener's dialogDone), the same
// click runs again and gets that answer, as it would from a modal dialog. A call from a page's script only opens it.
var dialogAnswer;
function openModalWindow_Gen(url, width, height) {
	var answer = dialogAnswer, click = window.event, source = click && click.currentTarget;
	dialogAnswer = undefined;
	if (answer !== undefined) return answer;
	if (source) click.preventDefault();
	window.dialogDone = function (value) { window.dialogDone = null; dialogAnswer = value; if (source) source.click(); };
	window.open(url, '_blank', 'width=' + (parseInt(width) || 700) + ',height=' + (parseInt(height) || 570) + ',resizable=yes,scrollbars=yes');
	return '';
}
// A table field's values picked in the field editor: its answer (the values, for categories followed by "|" and the
// products left chosen) fills the field's box and the related field's box; a search hands it to the page's server
// code in UdfNewValue and posts the button back. A cancelled editor changes nothing.
function ShowTableUDFValue(entryKey, defKey, mode, fieldId, relatedDefKey, relatedFieldId) {
	var answered = dialogAnswer !== undefined, answer = openModalWindow_Gen('../UDF/EditTableUDF.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, 460, 360);
	if (!answered || answer == null) return false;
	var values = String(answer).split('|');
	if (relatedFieldId && values.length > 1) document.getElementById(relatedFieldId).value = values[1];
	if (mode == 'search') { document.getElementById('UdfNewValue').value = values[0]; return true; }
	document.getElementById(fieldId).value = values[0];
	return false;
}
// A number field takes digits and one decimal separator.
function restrictInputForDouble(field, separator) {
	var e = window.event, c = String.fromCharCode(e.which || e.keyCode);
	if ((e.which || e.keyCode) < 32 || (c >= '0' && c <= '9')) return true;
	return c == separator && field.value.indexOf(separator) < 0;
}
// The case fee is the billable time times the billing rate, when both are numbers.
function calculateCaseFee(time, rate, fee, groupSeparator, decimalSeparator) {
	var t = parseFloat(time.value.split(groupSeparator).join('').replace(decimalSeparator, '.'));
	var r = parseFloat(rate.value.split(groupSeparator).join('').replace(decimalSeparator, '.'));
	if (!isNaN(t) && !isNaN(r)) fee.value = (t * r).toFixed(2).replace('.', decimalSeparator);
}
