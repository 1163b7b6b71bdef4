// The table-field editor's script (the Employee portal's and the Dashboard's copy of the page, which hand their answer
// back through the dialogs' script, Dialogs.js).
// An item's box ticked or cleared: the item listed among the selected values or taken off, their values ("a|b") in
// hidSelectedValues for OK.
function SelectOption(id, value, text) {
	var list = document.getElementById('SelectedValues'), values = [];
	for (var i = list.options.length - 1; i >= 0; i--) if (list.options[i].value == value) list.remove(i);
	if (document.getElementById(id).checked) list.options[list.options.length] = new Option(text, value);
	for (var j = 0; j < list.options.length; j++) values.push(list.options[j].value);
	document.getElementById('hidSelectedValues').value = values.join('|');
}
