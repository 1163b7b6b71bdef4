<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy.StrategyTreeView" %>
<!DOCTYPE html>
<html>
<head><title>Strategy</title>
<script type="text/javascript">
var dialogs = { "__Roles": "srole.aspx", "__Factors": "strategysuccessfactor.aspx", "__Steps": "strategystep.aspx" };
function esc(s) { return String(s).replace(/&/g, "&amp;").replace(/</g, "&lt;"); }
function panel(type) {
	var p = document.getElementById("panel" + type);
	if (!p) { p = document.createElement("table"); p.id = "panel" + type; p.border = 1; document.getElementById("panels").appendChild(p); }
	return p;
}
// The panels of roles, success factors and steps, each a table under its title.
var Panels = [];
function Panel(type, title, modify) { this.type = type; this.title = title; }
Panel.prototype.Init = function () { panel(this.type).createCaption().textContent = this.title; };
function openDialog(url) { window.open(url, "_blank", "width=600,height=500"); return false; }
// A dialog's answer (the follow-up's task dialog hands it here as it closes): anything but empty or "0" shows the tree again.
function dialogDone(v) { if (v && v != "0") location.href = location.href; }
function cell(v) { return (typeof v == "string" && v.indexOf("__make") == 0) ? eval(v) : esc(v); }
function addHeadersToPanelTable(type, cols) {
	var h = "<tr>";
	for (var i = 0; i < cols.length; i++) h += "<th>" + esc(cols[i][0]) + "</th>";
	panel(type).insertAdjacentHTML("beforeend", h + "<th><a href='#' onclick=\"return openDialog('" + dialogs[type] + "?mode=add')\">+</a></th></tr>");
}
function addRowToPanel(type, a) {
	panel(type).insertAdjacentHTML("beforeend", "<tr id='row" + a[0] + "'><td><a href='#' onclick=\"return openDialog('" + dialogs[type] + "?key=" + encodeURIComponent(a[0]) + "')\">" + esc(a[1]) + "</a></td><td>" + cell(a[2]) + "</td><td id='score" + a[0] + "'>" + cell(a[3]) + "</td><td>" + cell(a[4]) + "</td>"
		+ "<td><a href='#' onclick=\"return hiddenCommand('DELETE','" + a[0] + "')\">x</a>"
		+ (type == "__Steps" ? " <a href='#' onclick=\"return openDialog('strategyactivity.aspx?mode=add&stepkey=" + encodeURIComponent(a[0]) + "')\">+</a>" : "") + "</td></tr>");
}
function addRowToPanelByKey(type, key) { }
// A step's activities and follow-ups are drawn under it in the order they come, each after the one before.
function addActivityToStep(stepKey, key, text, img, date, owner, status, fn) {
	var row = document.getElementById("row" + stepKey);
	if (row) (row.lastActivity || row).insertAdjacentHTML("afterend", "<tr><td>&nbsp; <a href='#' onclick=\"return openDialog('" + (fn == "modifyTask" ? "../../../Hotlist/HotlistTask.aspx?followUp=1&Key=" : "strategyactivity.aspx?key=") + encodeURIComponent(key) + "')\">" + esc(text) + "</a></td><td>" + esc(date) + "</td><td>" + esc(owner) + "</td><td>"
		+ "<input type='checkbox'" + (status == "1" || status == "3" ? " checked" : "") + " onclick=\"hiddenCommand('COMPLETE','" + key + "', this.checked ? 'true' : 'false')\"></td><td></td></tr>");
	if (row) row.lastActivity = (row.lastActivity || row).nextElementSibling;
}
function __makeInplaceControl(id, karr, varr, curKey, curName, modifiable) {
	var keys = window[karr], names = window[varr], key = decodeURIComponent(id.replace(/^_idc_/, "").replace(/_/g, "%"));
	var s = "<select onchange=\"hiddenCommand('REWEIGHT','" + key + "', this.value)\"" + (modifiable == "False" ? " disabled" : "") + "><option value=''></option>";
	for (var i = 0; i < keys.length; i++) s += "<option value='" + keys[i] + "'" + (keys[i] == curKey ? " selected" : "") + ">" + esc(names[i]) + "</option>";
	return s + "</select>";
}
function __makeContactsInplaceControl(id, name, key) { return "<a href='#' onclick=\"return openDialog('rolecontact.aspx?key=" + key + "')\">" + esc(name || "...") + "</a>"; }
function hiddenCommand(cmd, p1, p2) {
	var f = document.getElementById("hiddenFrame").contentWindow.document;
	f.getElementById("Command").value = cmd; f.getElementById("Param1").value = p1; f.getElementById("Param2").value = p2 || "";
	f.forms[0].submit(); return false;
}
function rescore(score) { for (var i = 0; i < score.length; i++) { var c = document.getElementById("score" + score[i][0]); if (c) c.innerHTML = score[i][1]; } }
function changeProbabilityOfClose(p) { document.getElementById("probability").innerHTML = p + "%"; }
function clearWaitMessage() { }
function onMoreButtonClick() { return true; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<div id="pageTitle" runat="server"></div>
<input type="hidden" id="CurrentFocusKey" runat="server" />
<input type="hidden" id="CurrentMode" runat="server" />
<input type="hidden" id="FullRights" runat="server" />
<input type="hidden" id="hidSupress" runat="server" />
<asp:DropDownList ID="FilterUser" runat="server" AutoPostBack="true" />
<asp:CheckBox ID="ShowFollowUps" runat="server" />
<asp:CheckBox ID="ShowDone" runat="server" AutoPostBack="true" />
<input type="submit" id="MoreButton" runat="server" />
<span id="probability"></span>
<div id="panels"></div>
<iframe id="hiddenFrame" src="StrategyHiddenFrame.aspx" style="display:none"></iframe>
</form>
</body>
</html>
