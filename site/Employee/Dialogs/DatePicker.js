// The date boxes' start-up script (added by the code's date picker) is written for jQuery's $(fn) and its date picker:
// this stand-in runs it once the page is loaded, and the boxes stay boxes the date is typed in, as the portal's other date boxes.
function $(a) { if (typeof a == 'function') return document.addEventListener('DOMContentLoaded', a); return { datepicker: function () { return this; }, css: function () { return this; } }; }
