// A dialog's answer: a dialog hands its window.returnValue (set by window_close(value) or by the page's own script)
// as it closes to the dialogDone of the window that opened it; openDialog sets that to the opener's callback.
// An opener without one is shown again (its list) when the answer is anything but empty or "0".
function openDialog(url, done) {
	window.dialogDone = function (value) { window.dialogDone = null; setTimeout(function () { done(value); }, 0); };
	window.open(url, '_blank', 'width=720,height=600,resizable=yes,scrollbars=yes');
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
