<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.CaseBasicInfo" %>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// the contact picked among the case's company's contacts (the picker answers as a modal dialog)
function openContactPicker(key) { return window.showModalDialog ? window.showModalDialog('../entrypicker.aspx?key=' + key, window, '') : ''; }
// A change to a resolving status (one of the statuses given) is flagged in NewStatus, which the page reads.
function OnStatusChange(list, resolving) { GBI(NewStatus).value = resolving.indexOf(list.value) >= 0 ? '1' : '0'; }
// A field's "..." button: the field editor's answer (its items' text) goes to the field, which OK stores.
function ShowSimpleUDFValue(entryKey, defKey, mode, fieldId) { window.dialogDone = function (v) { window.dialogDone = null; GBI(fieldId).value = v; }; window.open('../edittableudf.aspx?entrykey=' + entryKey + '&defkey=' + defKey + '&mode=' + mode, '_blank', 'width=520,height=420,resizable=yes'); return false; }
function ShowTableUDFValue(entryKey, defKey, mode, fieldId) { return ShowSimpleUDFValue(entryKey, defKey, mode, fieldId); }
</script>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="NewStatus" runat="server" />
<asp:Panel ID="panelViewBasicInfo" runat="server">
  <asp:Button ID="btnSubTabBI" runat="server" />
  <asp:Button ID="btnSubTabUDFs" runat="server" />
  <asp:Button ID="btnSubTabActivities" runat="server" />
  <asp:Button ID="btnResBil" runat="server" />
  <asp:Label ID="labelCompany" runat="server" />
  <asp:Label ID="fieldCompany" runat="server" />
  <asp:Label ID="labelContact" runat="server" />
  <asp:Label ID="fieldContact" runat="server" />
  <asp:Label ID="labelNumber" runat="server" />
  <asp:TextBox ID="fieldNumber" runat="server" />
  <asp:Label ID="labelElapsedTime" runat="server" />
  <asp:Label ID="fieldElapsedTime" runat="server" />
  <asp:Label ID="labelProduct" runat="server" />
  <asp:Label ID="fieldProduct" runat="server" />
  <asp:Label ID="labelCategory" runat="server" />
  <asp:Label ID="fieldCategory" runat="server" />
  <asp:Label ID="labelSubject" runat="server" />
  <asp:TextBox ID="fieldSubject" runat="server" />
  <asp:Label ID="labelDescription" runat="server" />
  <asp:TextBox ID="fieldDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="lblKeyFieldsLabel" runat="server" />
  <asp:DropDownList ID="ddKeyFields" runat="server" />
  <asp:Label ID="labelKeyFields" runat="server" />
  <asp:Label ID="labelCaseDetails" runat="server" />
</asp:Panel>
<asp:Panel ID="panelKeyFieldsEdit" runat="server">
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
  <asp:Label ID="labelEditProduct" runat="server" />
  <asp:TextBox ID="fieldEditProduct" runat="server" />
  <asp:Button ID="btnEditProduct" runat="server" />
  <asp:Label ID="labelEditCategory" runat="server" />
  <asp:TextBox ID="fieldEditCategory" runat="server" />
  <asp:Button ID="btnEditCategory" runat="server" />
  <asp:Label ID="labelEditSubject" runat="server" />
  <asp:TextBox ID="fieldEditDefaultSubject" runat="server" />
  <asp:Label ID="labelEditDescription" runat="server" />
  <asp:TextBox ID="fieldEditDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="lblEditKeyFieldsLabel" runat="server" />
  <asp:DropDownList ID="ddEditKeyFields" runat="server" />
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
</asp:Panel>
<asp:Panel ID="panelEditBasicInfo" runat="server">
  <asp:Label ID="labelEditType" runat="server" />
  <asp:DropDownList ID="fieldEditType" runat="server" />
  <asp:Label ID="labelEditOrigin" runat="server" />
  <asp:DropDownList ID="fieldEditOrigin" runat="server" />
  <asp:Label ID="labelEditStatus" runat="server" />
  <asp:DropDownList ID="fieldEditStatus" runat="server" />
  <asp:Label ID="fieldReadOnlyStatus" runat="server" />
  <asp:Label ID="labelEditPriority" runat="server" />
  <asp:DropDownList ID="fieldEditPriority" runat="server" />
  <asp:Label ID="labelEditSeverity" runat="server" />
  <asp:DropDownList ID="fieldEditSeverity" runat="server" />
  <asp:TextBox ID="fieldEditSubject" runat="server" />
</asp:Panel>
<asp:Panel ID="panelBasicInfo" runat="server">
</asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server">
</asp:Panel>
<asp:Panel ID="panelActivities" runat="server">
</asp:Panel>
<asp:Panel ID="panelViewResBil" runat="server">
  <asp:Label ID="labelCloseDate" runat="server" />
  <asp:Label ID="fieldCloseDate" runat="server" />
  <asp:Label ID="labelClosedBy" runat="server" />
  <asp:Label ID="fieldClosedBy" runat="server" />
  <asp:TextBox ID="labelNotes" runat="server" />
  <asp:Label ID="labelArticleNumber" runat="server" />
  <asp:Label ID="fieldArticleNumber" runat="server" />
  <asp:Label ID="labelArticleTitle" runat="server" />
  <asp:Label ID="fieldArticleTitle" runat="server" />
  <asp:Label ID="labelBillingType" runat="server" />
  <asp:Label ID="fieldBillingType" runat="server" />
  <asp:Label ID="labelBillableTime" runat="server" />
  <asp:Label ID="fieldBillableTime" runat="server" />
  <asp:Label ID="labelBillingRate" runat="server" />
  <asp:Label ID="fieldBillingRate" runat="server" />
  <asp:Label ID="labelCaseFee" runat="server" />
  <asp:Label ID="fieldCaseFee" runat="server" />
</asp:Panel>
<asp:Panel ID="panelEditResBil" runat="server">
  <asp:Label ID="labelEditCloseDate" runat="server" />
  <asp:TextBox ID="fieldEditCloseDate" runat="server" />
  <div id="spanCloseDateCalendarButton" runat="server"></div>
  <asp:TextBox ID="fieldEditCloseTime" runat="server" />
  <asp:Label ID="labelEditClosedBy" runat="server" />
  <asp:TextBox ID="fieldEditClosedBy" runat="server" />
  <asp:TextBox ID="fieldEditSolutionNotes" runat="server" />
  <asp:Label ID="labelEditArticleNumber" runat="server" />
  <asp:TextBox ID="fieldEditArticleNumber" runat="server" />
  <asp:Label ID="labelEditArticleTitle" runat="server" />
  <asp:TextBox ID="fieldEditArticleTitle" runat="server" />
  <asp:Button ID="btnBrowse" runat="server" />
  <asp:Button ID="btnDetails" runat="server" />
  <asp:Label ID="labelEditBillingType" runat="server" />
  <asp:DropDownList ID="fieldEditBillingType" runat="server" />
  <asp:Label ID="labelEditBillableTime" runat="server" />
  <asp:TextBox ID="fieldEditBillableTime" runat="server" />
  <asp:Label ID="labelEditBillingRate" runat="server" />
  <asp:TextBox ID="fieldEditBillingRate" runat="server" />
  <asp:Label ID="labelEditCaseFee" runat="server" />
  <asp:TextBox ID="fieldEditCaseFee" runat="server" />
</asp:Panel>
<asp:Panel ID="panelResBil" runat="server">
</asp:Panel>
