<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.BasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<script type="text/javascript">
// The read access is left as it is while the full access is public, or while it names a group the user is not in (hidRAStatus).
function controlReadAccess() {
	var full = document.getElementById(ddlFullAccess), read = document.getElementById(ddlReadAccess);
	if (full && read && !full.disabled) read.disabled = full.value == '' || document.getElementById(hidRAStatus).value == 'disabled';
}
// The tab's buttons next to a field (by the ids the tab declares): the dialog's answer is shown by the button's own postback.
function tabButton(field, button) { return field.replace(/[^_]*$/, button); }
// The entry's mailing addresses: the tab shows the one the dialog selected.
function openMailingAddresses(key) {
	return openDialog('../ABook/MailingAddresses.aspx?Key=' + key, function (answer) { if (answer == '1') postBack(tabButton(fieldAddress1, 'buttonAddress')); });
}
// The default of the entry's three e-mail addresses: the tab moves it to the first place.
function openDefaultEmail(tab, key) {
	var url = '../AddressBook/Emails/DefaultEmail.aspx?key=' + key;
	for (var i = 1; i <= 3; i++)
		url += '&desc' + i + '=' + encodeURIComponent(document.getElementById(tab + '_fieldEmail' + i + 'Description').value) + '&email' + i + '=' + encodeURIComponent(document.getElementById(tab + '_fieldEmail' + i).value);
	return openDialog(url, function (answer) { if (answer == 'true') postBack(tab + '_buttonEmails'); });
}
// The partner, picked among the address book's partners (its key in fieldPartnerHidden); the partner's name
// clicked is selected, and Delete or Backspace then takes the partner off ("REMOVE_" and its key, for the save).
function openPartnerPicker(key) {
	openDialog('../entrypicker.aspx?type=all&partners=1&key=' + key, function (partner) {
		if (partner) { document.getElementById(fieldPartnerHidden).value = partner; postBack(tabButton(fieldPartner, 'buttonPartner')); }
	});
}
function clickOnFieldPartner(field) { field.select(); return true; }
function emptyPartnerText(e) {
	if (e.keyCode != 8 && e.keyCode != 46) return;
	var hidden = document.getElementById(fieldPartnerHidden);
	if (hidden.value != '' && hidden.value.indexOf('REMOVE_') != 0) hidden.value = 'REMOVE_' + hidden.value;
	document.getElementById(fieldPartner).value = '';
	e.preventDefault();
}
// Leaving an entry not stored yet: Yes stores it (as the caller's doAction(1)), No closes the dialog, Cancel stays.
function ConfirmClose() {
	openDialog('confirmclose.aspx', function (answer) { if (answer == 'yes') doAction(ACTION.Insert); else if (answer == 'no') window.close(); });
	return false;
}
</script>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="fieldPartnerHidden" runat="server" />
<input type="hidden" id="maOldAddress" runat="server" />
<input type="hidden" id="maModificationResult" runat="server" />
<input type="hidden" id="maModificationParameter" runat="server" />
<input type="hidden" id="changedToExistingAddress" runat="server" />
<input type="hidden" id="hidRAStatus" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" /> <asp:Button ID="btnSubTabUDFs" runat="server" />
<asp:Panel ID="panelBasicInfo" runat="server">
<asp:Panel ID="panelView" runat="server">
<asp:Panel ID="panelViewBasicInfo" runat="server">
<asp:Label ID="subTitleName" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="subTitlePhones" runat="server" />
<asp:Label ID="lblPhones" runat="server" />
<asp:Label ID="subTitleAddress" runat="server" />
<asp:Label ID="lblAddress" runat="server" />
<asp:Label ID="subTitleEmails" runat="server" />
<asp:Label ID="lblEmails" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label ID="lblKeyFields" runat="server" />
<asp:Label ID="EntryDetailsSectionHeader" runat="server" />
<asp:Label ID="lblContactDetails" runat="server" />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server">
<div><asp:Label ID="labelTitle" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldTitleCmb" runat="server" /></div>
<div><asp:Label ID="labelFirstName" runat="server" /></div>
<div><asp:TextBox ID="fieldFirstName" runat="server" /></div>
<div><asp:Label ID="labelMiddleName" runat="server" /></div>
<div><asp:TextBox ID="fieldMiddleName" runat="server" /></div>
<div><asp:Label ID="labelLastName" runat="server" /></div>
<div><asp:TextBox ID="fieldLastName" runat="server" /></div>
<asp:PlaceHolder ID="panelEditNamePart" runat="server">
<div><asp:Label ID="labelPosition" runat="server" /></div>
<div><asp:Label ID="labelSalutation" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldPositionCmb" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldSalutationCmb" runat="server" /></div>
</asp:PlaceHolder>
<asp:PlaceHolder ID="panelEditCompanyPart" runat="server">
<div><asp:Label ID="labelCompanyName" runat="server" /></div>
<div><asp:TextBox ID="fieldCompanyName" runat="server" /></div>
</asp:PlaceHolder>
<div><asp:Label ID="labelDepartment" runat="server" /></div>
<div><asp:Label ID="labelDivision" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldDepartmentCmb" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldDivisionCmb" runat="server" /></div>
<div><asp:Label ID="labelAddress1" runat="server" /></div>
<div><asp:TextBox ID="fieldAddress1" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:Label ID="labelAddress2" runat="server" /></div>
<div><asp:TextBox ID="fieldAddress2" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:Button ID="buttonAddress" runat="server" /></div>
<div><asp:Label ID="labelCity" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldCityCmb" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:Label ID="labelState" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldStateCmb" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:Label ID="labelZip" runat="server" /></div>
<div><asp:TextBox ID="fieldZip" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:Label ID="labelCountry" runat="server" /></div>
<div><vw:MaxCombo2 ID="fieldCountryCmb" runat="server" onchange="document.getElementById(maModificationResult).value='MODIFY'" /></div>
<div><asp:TextBox ID="fieldPhone1Description" runat="server" /></div>
<div><asp:Label ID="labelPhone1Description" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone1" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone1Extension" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone2Description" runat="server" /></div>
<div><asp:Label ID="labelPhone2Description" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone2" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone2Extension" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone3Description" runat="server" /></div>
<div><asp:Label ID="labelPhone3Description" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone3" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone3Extension" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone4Description" runat="server" /></div>
<div><asp:Label ID="labelPhone4Description" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone4" runat="server" /></div>
<div><asp:TextBox ID="fieldPhone4Extension" runat="server" /></div>
<div><asp:Button ID="buttonEmails" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail1Description" runat="server" /></div>
<div><asp:Label ID="labelEmail1Description" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail1" runat="server" /></div>
<div><asp:Label ID="labelEmail1" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail2Description" runat="server" /></div>
<div><asp:Label ID="labelEmail2Description" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail2" runat="server" /></div>
<div><asp:Label ID="labelEmail2" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail3Description" runat="server" /></div>
<div><asp:Label ID="labelEmail3Description" runat="server" /></div>
<div><asp:TextBox ID="fieldEmail3" runat="server" /></div>
<div><asp:Label ID="labelEmail3" runat="server" /></div>
<div><asp:Label ID="labelWebsite" runat="server" /></div>
<div><asp:TextBox ID="fieldWebsite" runat="server" /></div>
<div><asp:Label ID="lblEditKeyFieldsLabel" runat="server" /></div>
<div><asp:DropDownList ID="ddEditKeyFields" runat="server" AutoPostBack="true" /></div>
<div><asp:Label ID="labelEditKeyFields" runat="server" /></div>
<asp:Panel ID="panelKeyFieldsEdit" runat="server">
<div><asp:Label ID="kudfLabel0" runat="server" /></div>
<div><asp:TextBox ID="kudf0fld" runat="server" /></div>
<div><asp:Button ID="kudf0btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel1" runat="server" /></div>
<div><asp:TextBox ID="kudf1fld" runat="server" /></div>
<div><asp:Button ID="kudf1btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel2" runat="server" /></div>
<div><asp:TextBox ID="kudf2fld" runat="server" /></div>
<div><asp:Button ID="kudf2btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel3" runat="server" /></div>
<div><asp:TextBox ID="kudf3fld" runat="server" /></div>
<div><asp:Button ID="kudf3btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel4" runat="server" /></div>
<div><asp:TextBox ID="kudf4fld" runat="server" /></div>
<div><asp:Button ID="kudf4btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel5" runat="server" /></div>
<div><asp:TextBox ID="kudf5fld" runat="server" /></div>
<div><asp:Button ID="kudf5btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel6" runat="server" /></div>
<div><asp:TextBox ID="kudf6fld" runat="server" /></div>
<div><asp:Button ID="kudf6btn" runat="server" /></div>
<div><asp:Label ID="kudfLabel7" runat="server" /></div>
<div><asp:TextBox ID="kudf7fld" runat="server" /></div>
<div><asp:Button ID="kudf7btn" runat="server" /></div>
</asp:Panel>
<div id="detailsWrapper" runat="server">
<div><asp:Label ID="EntryDetailsEditSectionHeader" runat="server" /></div>
<div><asp:Label ID="labelDoNotSolicit" runat="server" /></div>
<div><asp:TextBox ID="fieldDoNotSolicit" runat="server" /></div>
<div><asp:Button ID="buttonDoNotSolicit" runat="server" /></div>
<div><asp:Label ID="labelCategory" runat="server" /></div>
<div><asp:TextBox ID="fieldCategory" runat="server" /></div>
<div><asp:Button ID="buttonCategory" runat="server" /></div>
<asp:Panel ID="panelReportsTo" runat="server"><asp:Label ID="labelReportsTo" runat="server" /> <asp:DropDownList ID="fieldReportsTo" runat="server" /></asp:Panel>
<table>
<tr id="TerritoryRelatedFunctions1" runat="server"><td><asp:Label ID="labelTerritory" runat="server" /> <asp:DropDownList ID="fieldTerritory" runat="server" /></td></tr>
<tr id="TerritoryRelatedFunctions2" runat="server"><td><asp:Label ID="labelTerritoryStatus" runat="server" /> <asp:DropDownList ID="fieldTerritoryStatus" runat="server" /></td></tr>
<tr id="LeadFieldSection" runat="server"><td><asp:Label ID="labelLead" runat="server" /> <asp:DropDownList ID="fieldLead" runat="server" /></td></tr>
</table>
<asp:Panel ID="panelAccManager" runat="server"><asp:Label ID="labelAccManager" runat="server" /> <asp:DropDownList ID="fieldAccManager" runat="server" /></asp:Panel>
<div><asp:Label ID="labelFullAccess" runat="server" /></div>
<div><asp:DropDownList ID="ddlFullAccess" runat="server" /></div>
<div><asp:TextBox ID="txtFullAccess" runat="server" /></div>
<div><asp:Button ID="btnFullAccess" runat="server" /></div>
<div><input type="hidden" id="hidFullAccessStr" runat="server" /></div>
<div><asp:Label ID="labelReadAccess" runat="server" /></div>
<div><asp:DropDownList ID="ddlReadAccess" runat="server" /></div>
<div><asp:TextBox ID="txtReadAccess" runat="server" /></div>
<div><asp:Button ID="btnReadAccess" runat="server" /></div>
<div><input type="hidden" id="hidReadAccessStr" runat="server" /></div>
<div><asp:Label ID="labelPartner" runat="server" /></div>
<div><asp:TextBox ID="fieldPartner" runat="server" /></div>
<div><asp:Button ID="buttonPartner" runat="server" /></div>
<div><asp:Label ID="labelLeadStatus" runat="server" /></div>
<div><asp:TextBox ID="fieldLeadStatus" runat="server" /></div>
<div><asp:Button ID="buttonLeadStatus" runat="server" /></div>
<div><asp:Label ID="labelMaxExchDist" runat="server" /></div>
<div><asp:TextBox ID="fieldMaxExchDist" runat="server" /></div>
<div><asp:Button ID="buttonMaxExchDist" runat="server" /></div>
</div>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server" />
<asp:Button ID="btnEdit" runat="server" OnClientClick="doAction(ACTION.Edit);return false;" />
<asp:Button ID="btnSave" runat="server" OnClientClick="doAction(ACTION.Update);return false;" />
<asp:Button ID="btnCancel" runat="server" OnClientClick="doAction(ACTION.Cancel);return false;" />
