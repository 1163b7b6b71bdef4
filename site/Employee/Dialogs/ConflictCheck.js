// The OK button of the task and appointment dialogs, and the conflict question that their pages emit when the
// owner's calendar is busy at the time: each conflict is asked until one is refused; with every one accepted the
// form is posted again without the check (CCRequired "No"), else the dialog stays open for another time.
var clicked = false;
function HasAlreadyClicked() { var c = clicked; clicked = true; return c; }
function canAskAboutConflict() { return document.getElementById('CanAskAboutConflict').value != 'No'; }
function cancelUpdate() { document.getElementById('CanAskAboutConflict').value = 'No'; }
function ccheck_Action() {
	var ask = document.getElementById('CanAskAboutConflict');
	if (ask.value == 'No') { ask.value = ''; return; }
	document.getElementById('CCRequired').value = 'No';
	document.getElementById('btnOk').click();
}
