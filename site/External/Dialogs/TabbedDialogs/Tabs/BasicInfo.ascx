<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.BasicInfo" %>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// A dialog of the tab answers as it closes (its window.returnValue, handed to dialogDone); the answer "go" posts the page back as a click on the button that opened it, past the button's script.
function openTabDialog(button, url, w, h, go) { window.dialogDone = function (v) { window.dialogDone = null; if (v == go) setTimeout(function () { button.onclick = null; button.click(); }, 0); }; window.open(url, '_blank', 'width=' + w + ',height=' + h + ',resizable=yes,scrollbars=yes'); return false; }
// The address button: the entry's mailing addresses; their OK ("1") puts the chosen address in the tab's address boxes.
function openMailingAddresses(key) { return openTabDialog(document.querySelector('input[id$="_buttonAddress"]'), '../ABook/MailingAddresses.aspx?Key=' + key, 600, 480, '1'); }
// The e-mail button: the three addresses of the tab's boxes; the dialog's OK ("true") makes the chosen one the first.
function openDefaultEmail(id, key) { var q = ''; for (var i = 1; i <= 3; i++) q += '&desc' + i + '=' + encodeURIComponent(GBI(id + '_fieldEmail' + i + 'Description').value) + '&email' + i + '=' + encodeURIComponent(GBI(id + '_fieldEmail' + i).value); return openTabDialog(GBI(id + '_buttonEmails'), '../AddressBook/Emails/DefaultEmail.aspx?key=' + key + q, 460, 300, 'true'); }
// The read access can be chosen only while the full access can.
function controlReadAccess(id) { var full = GBI(id + '_fieldFullAccess'), read = GBI(id + '_fieldReadAccess'); if (full && read) read.disabled = full.disabled; }
function showUdfBtn(labelId, fieldId, buttonId) { var b = GBI(buttonId); if (b) b.style.display = ''; return true; }
// A field's "..." button: the field editor's answer (its items' text) goes to the field, which OK stores.
function ShowSimpleUDFValue(entryKey, defKey, mode, fieldId) { window.dialogDone = function (v) { window.dialogDone = null; GBI(fieldId).value = v; }; window.open('../edittableudf.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, '_blank', 'width=520,height=420,resizable=yes'); return false; }
function ShowTableUDFValue(entryKey, defKey, mode, fieldId) { return ShowSimpleUDFValue(entryKey, defKey, mode, fieldId); }
</script>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" />
<asp:Button ID="btnSubTabUDFs" runat="server" />
<asp:Button ID="btnSubTabActivs" runat="server" />
<asp:Panel ID="panelBasicInfo" runat="server">
<asp:Panel ID="panelView" runat="server"><asp:Panel ID="panelViewBasicInfo" runat="server">
<asp:Label ID="lblNameAndAddress" runat="server" />
<asp:Label ID="lblPhones" runat="server" />
<asp:Label ID="lblEmails" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:Label ID="lblKeyFields" runat="server" />
<asp:Label ID="lblContactDetails" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
</asp:Panel></asp:Panel>
<asp:Panel ID="panelEdit" runat="server"><asp:Panel ID="panelEditNamePart" runat="server" /><asp:Panel ID="panelEditCompanyPart" runat="server" /><asp:Panel ID="panelKeyFieldsEdit" runat="server" /><asp:Panel ID="panelReportsTo" runat="server" /><asp:Panel ID="panelAccManager" runat="server" />
<asp:Label ID="labelTitle" runat="server" />
<asp:Label ID="labelFirstName" runat="server" />
<asp:Label ID="labelMiddleName" runat="server" />
<asp:Label ID="labelLastName" runat="server" />
<asp:Label ID="labelPosition" runat="server" />
<asp:Label ID="labelSalutation" runat="server" />
<asp:Label ID="labelCompanyName" runat="server" />
<asp:TextBox ID="fieldTitle" runat="server" /><br />
<asp:TextBox ID="fieldFirstName" runat="server" /><br />
<asp:TextBox ID="fieldMiddleName" runat="server" /><br />
<asp:TextBox ID="fieldLastName" runat="server" /><br />
<asp:TextBox ID="fieldPosition" runat="server" /><br />
<asp:TextBox ID="fieldSalutation" runat="server" /><br />
<asp:TextBox ID="fieldCompanyName" runat="server" /><br />
<asp:Label ID="labelDepartment" runat="server" />
<asp:Label ID="labelDivision" runat="server" />
<asp:Label ID="labelAddress1" runat="server" />
<asp:Label ID="labelAddress2" runat="server" />
<asp:Label ID="labelCity" runat="server" />
<asp:Label ID="labelState" runat="server" />
<asp:Label ID="labelZip" runat="server" />
<asp:Label ID="labelCountry" runat="server" />
<asp:TextBox ID="fieldDepartment" runat="server" /><br />
<asp:TextBox ID="fieldDivision" runat="server" /><br />
<asp:TextBox ID="fieldAddress1" runat="server" /><br />
<asp:TextBox ID="fieldAddress2" runat="server" /><br />
<asp:TextBox ID="fieldCity" runat="server" /><br />
<asp:TextBox ID="fieldState" runat="server" /><br />
<asp:TextBox ID="fieldZip" runat="server" /><br />
<asp:TextBox ID="fieldCountry" runat="server" /><br />
<asp:Button ID="buttonAddress" runat="server" /><br />
<asp:Label ID="labelPhone1Description" runat="server" />
<asp:Label ID="labelPhone2Description" runat="server" />
<asp:Label ID="labelPhone3Description" runat="server" />
<asp:Label ID="labelPhone4Description" runat="server" />
<asp:TextBox ID="fieldPhone1Description" runat="server" /><br />
<asp:TextBox ID="fieldPhone1" runat="server" /><br />
<asp:TextBox ID="fieldPhone1Extension" runat="server" /><br />
<asp:TextBox ID="fieldPhone2Description" runat="server" /><br />
<asp:TextBox ID="fieldPhone2" runat="server" /><br />
<asp:TextBox ID="fieldPhone2Extension" runat="server" /><br />
<asp:TextBox ID="fieldPhone3Description" runat="server" /><br />
<asp:TextBox ID="fieldPhone3" runat="server" /><br />
<asp:TextBox ID="fieldPhone3Extension" runat="server" /><br />
<asp:TextBox ID="fieldPhone4Description" runat="server" /><br />
<asp:TextBox ID="fieldPhone4" runat="server" /><br />
<asp:TextBox ID="fieldPhone4Extension" runat="server" /><br />
<asp:Button ID="buttonEmails" runat="server" /><br />
<asp:Label ID="labelEmail1Description" runat="server" />
<asp:Label ID="labelEmail2Description" runat="server" />
<asp:Label ID="labelEmail3Description" runat="server" />
<asp:TextBox ID="fieldEmail1Description" runat="server" /><br />
<asp:TextBox ID="fieldEmail2Description" runat="server" /><br />
<asp:TextBox ID="fieldEmail3Description" runat="server" /><br />
<asp:TextBox ID="fieldEmail1" runat="server" /><br />
<asp:TextBox ID="fieldEmail2" runat="server" /><br />
<asp:TextBox ID="fieldEmail3" runat="server" /><br />
<asp:Label ID="labelWebsite" runat="server" />
<asp:TextBox ID="fieldWebsite" runat="server" /><br />
<asp:Label ID="lblEditKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddEditKeyFields" runat="server" AutoPostBack="true" /><br />
<asp:Label ID="kudfLabel0" runat="server" />
<asp:TextBox ID="kudf0fld" runat="server" /><br />
<asp:Button ID="kudf0btn" runat="server" /><br />
<asp:Label ID="kudfLabel1" runat="server" />
<asp:TextBox ID="kudf1fld" runat="server" /><br />
<asp:Button ID="kudf1btn" runat="server" /><br />
<asp:Label ID="kudfLabel2" runat="server" />
<asp:TextBox ID="kudf2fld" runat="server" /><br />
<asp:Button ID="kudf2btn" runat="server" /><br />
<asp:Label ID="kudfLabel3" runat="server" />
<asp:TextBox ID="kudf3fld" runat="server" /><br />
<asp:Button ID="kudf3btn" runat="server" /><br />
<asp:Label ID="kudfLabel4" runat="server" />
<asp:TextBox ID="kudf4fld" runat="server" /><br />
<asp:Button ID="kudf4btn" runat="server" /><br />
<asp:Label ID="kudfLabel5" runat="server" />
<asp:TextBox ID="kudf5fld" runat="server" /><br />
<asp:Button ID="kudf5btn" runat="server" /><br />
<asp:Label ID="kudfLabel6" runat="server" />
<asp:TextBox ID="kudf6fld" runat="server" /><br />
<asp:Button ID="kudf6btn" runat="server" /><br />
<asp:Label ID="kudfLabel7" runat="server" />
<asp:TextBox ID="kudf7fld" runat="server" /><br />
<asp:Button ID="kudf7btn" runat="server" /><br />
<asp:Label ID="labelDoNotSolicit" runat="server" />
<asp:TextBox ID="fieldDoNotSolicit" runat="server" /><br />
<asp:Button ID="buttonDoNotSolicit" runat="server" /><br />
<asp:Label ID="labelCategory" runat="server" />
<asp:TextBox ID="fieldCategory" runat="server" /><br />
<asp:Button ID="buttonCategory" runat="server" /><br />
<asp:Label ID="labelReportsTo" runat="server" />
<asp:DropDownList ID="fieldReportsTo" runat="server" /><br />
<asp:Label ID="labelAccManager" runat="server" />
<asp:DropDownList ID="fieldAccManager" runat="server" /><br />
<asp:Label ID="labelFullAccess" runat="server" />
<asp:Label ID="labelReadAccess" runat="server" />
<asp:DropDownList ID="fieldFullAccess" runat="server" /><br />
<asp:DropDownList ID="fieldReadAccess" runat="server" /><br />
<asp:Label ID="labelPartner" runat="server" />
<asp:TextBox ID="fieldPartner" runat="server" /><br />
<asp:Label ID="labelLead" runat="server" />
<asp:DropDownList ID="fieldLead" runat="server" /><br />
<asp:Label ID="labelLeadStatus" runat="server" />
<asp:TextBox ID="fieldLeadStatus" runat="server" /><br />
<asp:Button ID="buttonLeadStatus" runat="server" /><br />
<asp:Label ID="labelMaxExchDist" runat="server" />
<asp:TextBox ID="fieldMaxExchDist" runat="server" /><br />
<asp:Button ID="buttonMaxExchDist" runat="server" /><br />
<asp:TextBox ID="fieldPartnerHidden" runat="server" style="display:none" /><br />
</asp:Panel>
</asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server" />
<asp:Panel ID="panelActivities" runat="server" />
