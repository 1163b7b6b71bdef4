<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.CaseBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
function debug(text) { if (window.console) console.log(text); }
// The contact box takes no typing: Delete or Backspace empties it (the case then has no contact), Tab moves on.
function allowDeleteOnly(e, field) { if (e.keyCode == 8 || e.keyCode == 46) field.value = ''; return e.keyCode == 9; }
// A status offered for resolving marks the case resolved when it is stored (NewStatus).
function OnStatusChange(list, resolveStatuses) { GBI(NewStatus).value = resolveStatuses.indexOf(list.value) >= 0 ? '1' : ''; }
// A number typed in the article box names another article: its title and details no longer apply.
function clearArticleData() { GBI(fieldEditArticleTitle).value = ''; GBI(btnDetails).disabled = true; return true; }
// A key field of one value: its editor keeps the value with the case's fields, which OK stores.
function ShowSimpleUDFValue(entryKey, defKey, mode, fieldId) { openDialog('../editsimpleudf.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, 460, 300); return false; }
// The entry picker lists the contacts of the case's company; its answer is the key of the one picked.
function openContactIndividualPicker(parentKey) { return openModalWindow_Gen('../entrypicker.aspx?key=' + parentKey, 600, 500); }
</script>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="NewStatus" runat="server" />
<input type="hidden" id="SelectedContactKey" runat="server" />
<asp:Panel ID="panelViewBasicInfo" runat="server"></asp:Panel>
<input type="hidden" id="hiddenSubjectMirror" runat="server" />
<asp:Panel ID="panelKeyFieldsEdit" runat="server"></asp:Panel>
<asp:Panel ID="panelEditBasicInfo" runat="server"></asp:Panel>
<asp:Panel ID="panelBasicInfo" runat="server"></asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server"></asp:Panel>
<asp:Panel ID="panelViewResBil" runat="server"></asp:Panel>
<asp:Panel ID="panelEditResBil" runat="server"></asp:Panel>
<asp:Panel ID="panelResBil" runat="server"></asp:Panel>
<asp:PlaceHolder ID="ScriptPlaceHolder" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" />
<asp:Button ID="btnSubTabUDFs" runat="server" />
<asp:Button ID="btnResBil" runat="server" />
<asp:Label ID="labelCompany" runat="server" />
<asp:Label ID="fieldCompany" runat="server" />
<asp:Label ID="labelContact" runat="server" />
<asp:Label ID="fieldContact" runat="server" />
<asp:Label ID="labelNumber" runat="server" />
<asp:Label ID="fieldNumber" runat="server" />
<asp:Label ID="labelElapsedTime" runat="server" />
<asp:Label ID="fieldElapsedTime" runat="server" />
<asp:Label ID="labelSubject" runat="server" />
<asp:Label ID="fieldSubject" runat="server" />
<asp:Label ID="labelProduct" runat="server" />
<asp:Label ID="fieldProduct" runat="server" />
<asp:Label ID="labelCategory" runat="server" />
<asp:Label ID="fieldCategory" runat="server" />
<asp:Label ID="labelDescription" runat="server" />
<asp:Label ID="fieldDescription" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" />
<asp:Label ID="labelKeyFields" runat="server" />
<asp:Label ID="labelCaseDetails" runat="server" />
<asp:Label ID="labelEditCompany" runat="server" />
<asp:Label ID="fieldEditCompany" runat="server" />
<asp:Label ID="labelEditContact" runat="server" />
<asp:TextBox ID="fieldEditContact" runat="server" />
<asp:Button ID="btnEditContact" runat="server" />
<asp:Label ID="labelEditCaseNumber" runat="server" />
<asp:TextBox ID="fieldContactKeyHidden" runat="server" />
<asp:Label ID="fieldEditCaseNumber" runat="server" />
<asp:Label ID="labelEditElapsedTime" runat="server" />
<asp:Label ID="fieldEditElapsedTime" runat="server" />
<asp:Label ID="labelEditSubject" runat="server" />
<vw:MaxCombo2 ID="fieldEditDefaultSubject" runat="server" />
<asp:Label ID="labelEditProduct" runat="server" />
<asp:TextBox ID="fieldEditProduct" runat="server" />
<asp:Button ID="btnEditProduct" runat="server" />
<asp:Label ID="labelEditCategory" runat="server" />
<asp:TextBox ID="fieldEditCategory" runat="server" />
<asp:Button ID="btnEditCategory" runat="server" />
<asp:Label ID="labelEditDescription" runat="server" />
<asp:TextBox ID="fieldEditDescription" runat="server" TextMode="MultiLine" />
<asp:Label ID="lblEditKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddEditKeyFields" runat="server" />
<asp:Label ID="labelEditKeyFields" runat="server" />
<asp:Label ID="kudfLabel0" runat="server" />
<asp:TextBox ID="kudf0fld" runat="server" />
<asp:Button ID="kudf0btn" runat="server" />
<asp:Label ID="kudfLabel1" runat="server" />
<asp:TextBox ID="kudf1fld" runat="server" />
<asp:Button ID="kudf1btn" runat="server" />
<asp:Label ID="kudfLabel2" runat="server" />
<asp:TextBox ID="kudf2fld" runat="server" />
<asp:Button ID="kudf2btn" runat="server" />
<asp:Label ID="kudfLabel3" runat="server" />
<asp:TextBox ID="kudf3fld" runat="server" />
<asp:Button ID="kudf3btn" runat="server" />
<asp:Label ID="kudfLabel4" runat="server" />
<asp:TextBox ID="kudf4fld" runat="server" />
<asp:Button ID="kudf4btn" runat="server" />
<asp:Label ID="kudfLabel5" runat="server" />
<asp:TextBox ID="kudf5fld" runat="server" />
<asp:Button ID="kudf5btn" runat="server" />
<asp:Label ID="kudfLabel6" runat="server" />
<asp:TextBox ID="kudf6fld" runat="server" />
<asp:Button ID="kudf6btn" runat="server" />
<asp:Label ID="kudfLabel7" runat="server" />
<asp:TextBox ID="kudf7fld" runat="server" />
<asp:Button ID="kudf7btn" runat="server" />
<asp:Label ID="labelEditQueue" runat="server" />
<asp:DropDownList ID="fieldEditQueue" runat="server" />
<asp:Label ID="labelEditType" runat="server" />
<asp:DropDownList ID="fieldEditType" runat="server" />
<asp:Label ID="labelEditReason" runat="server" />
<asp:DropDownList ID="fieldEditReason" runat="server" />
<asp:Label ID="labelEditOrigin" runat="server" />
<asp:DropDownList ID="fieldEditOrigin" runat="server" />
<asp:Label ID="labelEditFollowUpBy" runat="server" />
<vw:MaxDatePicker ID="fieldEditFollowUpBy" runat="server" />
<table><tr id="trFollowUpBy" runat="server"><td></td></tr></table>
<asp:Label ID="labelEditStatus" runat="server" />
<asp:DropDownList ID="fieldEditStatus" runat="server" />
<asp:Label ID="fieldReadOnlyStatus" runat="server" />
<asp:Label ID="labelEditOwner" runat="server" />
<asp:DropDownList ID="fieldEditOwner" runat="server" />
<asp:Label ID="labelEditAssignedTo" runat="server" />
<asp:DropDownList ID="fieldEditAssignedTo" runat="server" />
<asp:Label ID="fieldReadOnlyAssignedTo" runat="server" />
<asp:Label ID="labelEditPriority" runat="server" />
<asp:DropDownList ID="fieldEditPriority" runat="server" />
<asp:Label ID="labelEditSeverity" runat="server" />
<asp:DropDownList ID="fieldEditSeverity" runat="server" />
<asp:Label ID="labelCloseDate" runat="server" />
<asp:Label ID="fieldCloseDate" runat="server" />
<asp:Label ID="labelClosedBy" runat="server" />
<asp:Label ID="fieldClosedBy" runat="server" />
<asp:TextBox ID="labelNotes" runat="server" />
<div id="headerKB" runat="server"></div>
<asp:Label ID="labelArticleNumber" runat="server" />
<asp:Label ID="fieldArticleNumber" runat="server" />
<asp:Label ID="labelArticleTitle" runat="server" />
<asp:Label ID="fieldArticleTitle" runat="server" />
<table id="tblKB" runat="server"><tr><td></td></tr></table>
<asp:Label ID="labelBillingType" runat="server" />
<asp:Label ID="fieldBillingType" runat="server" />
<asp:Label ID="labelBillableTime" runat="server" />
<asp:Label ID="fieldBillableTime" runat="server" />
<asp:Label ID="labelBillingRate" runat="server" />
<asp:Label ID="fieldBillingRate" runat="server" />
<asp:Label ID="labelCaseFee" runat="server" />
<asp:Label ID="fieldCaseFee" runat="server" />
<asp:Label ID="labelEditCloseDate" runat="server" />
<asp:Label ID="labelEditClosedBy" runat="server" />
<asp:TextBox ID="fieldEditClosedBy" runat="server" />
<asp:TextBox ID="fieldEditSolutionNotes" runat="server" />
<asp:Label ID="labelEditArticleNumber" runat="server" />
<asp:TextBox ID="fieldEditArticleNumber" runat="server" />
<asp:Label ID="labelEditArticleTitle" runat="server" />
<asp:TextBox ID="fieldEditArticleTitle" runat="server" />
<asp:Button ID="btnBrowse" runat="server" />
<asp:Button ID="btnDetails" runat="server" />
<asp:TextBox ID="fieldEditSubject" runat="server" Visible="false" />
<asp:Label ID="labelEditBillingType" runat="server" />
<asp:DropDownList ID="fieldEditBillingType" runat="server" />
<asp:Label ID="labelEditBillableTime" runat="server" />
<asp:TextBox ID="fieldEditBillableTime" runat="server" />
<asp:Label ID="labelEditBillingRate" runat="server" />
<asp:TextBox ID="fieldEditBillingRate" runat="server" />
<asp:Label ID="labelEditCaseFee" runat="server" />
<asp:TextBox ID="fieldEditCaseFee" runat="server" />
<asp:Button ID="btnEdit" runat="server" OnClientClick="doAction(ACTION.Edit);return false;" />
<asp:Button ID="btnSave" runat="server" OnClientClick="doAction(ACTION.Save);return false;" />
<asp:Button ID="btnCancel" runat="server" OnClientClick="doAction(ACTION.Cancel);return false;" />
<vw:MaxDatePicker ID="fieldEditCloseDate" runat="server" />
<asp:TextBox ID="fieldEditCloseTime" runat="server" />
