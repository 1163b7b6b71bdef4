// The key filter that MaxData.RestrictInputForInteger puts on a text box: digits and editing keys pass, a minus sign
// only where negatives are allowed (noNegatives is 'false') and the box holds none yet.
function restrictInputForInteger(e, box, noNegatives) { var k = e.key; return k.length > 1 || (k >= '0' && k <= '9') || (k == '-' && noNegatives != 'true' && box.value.indexOf('-') < 0); }
