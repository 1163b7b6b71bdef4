<%@ Control Language="cs" AutoEventWireup="true" EnableViewState="True" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABCases" %>
<%@ Register TagPrefix="MWD2" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<%@ Import Namespace="Valraria.Web.UI" %>

<script type="text/javascript">
	function addNewCase(entryKey)
	{
		window.open('TabDialogFrame.aspx?TabDialog=CustomerCase&masterKey=' + entryKey, '_blank', 'width=680,height=560,resizable=yes,scrollbars=yes');
		return false;
	}

	// The grid's Add button adds a case of the entry (as the footer's Add, which this tab hides); Resolve, Assign and
	// Escalate open their dialogs on the chosen case, as the Cases page's do; Delete asks first (deleteCurrentRows, whose
	// own click on the button goes on to the grid).
	document.addEventListener('click', function (e) {
		var b = e.target.closest ? e.target.closest('button') : null;
		var handler = b && /\$cmd$/.test(b.name) && { AddBtn: function () { addNewCase(encodeURIComponent(document.getElementById('hidDialogKey').value)); }, ResolveBtn: function () { caseDlg('ResolveCase'); }, AssignBtn: function () { caseDlg('AssignCase'); }, EscalateBtn: function () { caseDlg('EscalateCase'); }, DeleteBtn: e.isTrusted && deleteCurrentRows }[b.value];
		if (handler) { e.preventDefault(); handler(); }
	}, true);

	function openCase()
	{
		var rows = document.getElementsByName('<%= casesDialogGrid.UniqueID %>$cur');
		for (var i = 0; i < rows.length; i++)
			if (rows[i].checked) window.open('TabDialogFrame.aspx?TabDialog=CustomerCase&key=' + encodeURIComponent(rows[i].value), '_blank', 'width=680,height=560,resizable=yes,scrollbars=yes');
		return false;
	}
	// A click on a case's row (not on its tick box or choice) opens it, as Edit does with the row chosen.
	document.addEventListener('click', function (e) { var r = e.target.closest ? e.target.closest('tr') : null, c = r && r.querySelector(":scope > td > input[type=radio][name='<%= casesDialogGrid.UniqueID %>$cur']");
		if (c && e.target.tagName != 'INPUT') { c.checked = true; openCase(); } });
</script>

<style type="">

.saveInformationForSortingAndMode {
	width: 170px;
	height: 15px;
	padding-top: 3px;
	padding-left: 5px;
	padding-right: 3px;
	padding-bottom: 3px;
	overflow: scroll;
}

.MaxUserFooterGroupName a:hover
{
background-color: #88aee0;
}
.MaxUserFooterGroupName a:visited
{	
	color: #0000ff;
}
</style>

<script type="">
var cs_isUpdating = false;
</script>

<asp:Panel id="panelView" style="vertical-align: top; text-align: top;" runat="server">
    <mwd2:maxgrid2 id="casesDialogGrid" runat="server" style="height: 100%;" />
</asp:Panel>

<asp:Panel id="panelEdit" runat="server"></asp:Panel>

<asp:placeholder id="ActiveXHolder" runat="server"></asp:placeholder>

<% Valraria.Administrator.StrResourceMgr strResMgr = (Valraria.Administrator.StrResourceMgr) Session["StringResourceManager"]; %>
<script type="text/javascript">
	// A dialog on the chosen case; its answer (dialogDone) refreshes the list.
	function caseDlg(name)
	{
		var k = document.querySelector("input[name='<%= casesDialogGrid.UniqueID %>$cur']:checked");
		if (!k) { alert('<%= strResMgr.GetJsString( "MSG_SEL_CASE_RESOLVE_ABANDON" ) %>'); return; }
		window.dialogDone = function () { document.querySelector("button[name='<%= casesDialogGrid.UniqueID %>$cmd'][value='RefreshButton']").click(); };
		window.open('../CSCases/' + name + '.aspx?key=' + encodeURIComponent(k.value), '_blank', 'width=780,height=600,resizable=yes,scrollbars=yes');
	}

	function deleteCurrentRows()
	{
		// the grid's Delete deletes the ticked cases
		if (document.querySelector("input[name='<%= casesDialogGrid.UniqueID %>$sel']:checked"))
		{
			if (confirm('<%= strResMgr.GetJsString( "MSG_CONFIRM_DEL_SEL_CASE" ) %>'))
			{
				document.querySelector("button[name='<%= casesDialogGrid.UniqueID %>$cmd'][value='DeleteBtn']").click();
			}
		}
		else
		{
			alert('<%= strResMgr.GetJsString( "MSG_SEL_CASE_TO_DEL" ) %>');
		}
	}
</script>
