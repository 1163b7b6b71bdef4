<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Content/MasterPages/leftpanelmenu.master" Inherits="Content_UDFs" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<asp:Content ContentPlaceHolderID="MaxAdminPageContent" runat="server">
<asp:ScriptManager ID="ScrManager" runat="server" />
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The field tree's cells run their node's link ($(this).closest("a").attr("href")): the little of jQuery they use.
function $(el) { return { closest: function (tag) { while (el && el.tagName != tag.toUpperCase()) el = el.parentNode; return $(el); }, attr: function (name) { return el ? el.getAttribute(name) : null; } }; }
// A click on a field's row selects it (the buttons' Items, Delete, Move ... work on it); a click on its name opens it.
function selectTreeViewTableNode(table, value) {
  GBI(CurrentSelectedTreeNodeValuePath).value = value;
  GBI(CurrentTableElemText).value = table.innerText.split('\t')[0].replace(/^\s+|\s+$/g, '');
  var tables = document.querySelectorAll('table[onclick*="selectTreeViewTableNode"]');
  for (var i = 0; i < tables.length; i++) tables[i].style.backgroundColor = tables[i] == table ? '#dde4ee' : '';
}
// The "add field" menu: opened by its button, closed as one of its commands is chosen.
function openddmenu(el, id) { var m = GBI(id); if (m) m.style.display = m.style.display == 'block' ? 'none' : 'block'; return false; }
function ddmh(el, state) { if (state == 'unclick') GBI('addFieldMenu').style.display = 'none'; }
// Folders nest three deep at the most: a new folder is not added inside a folder on the third level.
function check3Deep() {
  var value = GBI(CurrentSelectedTreeNodeValuePath).value, links = document.getElementsByTagName('a');
  for (var i = 0; i < links.length; i++)
    if (value && (links[i].getAttribute('href') || '').indexOf(value + "')") >= 0 && links[i].getAttribute('href').split('/FO@').length > 3) { window.event.preventDefault(); return false; }
  return true;
}
// A field that only its owner sees (the owner list's first choice is everyone) has no read access to give.
function controlUdfReadAccess(ownerId, readAccessId) {
  var owner = GBI(ownerId), read = GBI(readAccessId);
  if (!owner || !read) return;
  if (owner.selectedIndex == 0) read.selectedIndex = 0;
  read.disabled = owner.selectedIndex == 0;
}
// A mandatory field cannot be inactive nor sit in an inactive folder; a folder that holds mandatory fields stays active.
function InactiveCheck(mandatoryId, inactiveId, errorId, parentInactive) { var m = GBI(mandatoryId); if (m.checked && parentInactive) m.checked = false; if (m.checked) GBI(inactiveId).checked = false; }
function MandatoryCheck(mandatoryId, inactiveId, errorId) { if (GBI(inactiveId).checked) GBI(mandatoryId).checked = false; }
function FolderCheckMandatoryContents(inactiveId, errorId, flagId) { if (GBI(flagId).value == '1') GBI(inactiveId).checked = false; }
// A date that is not annual keeps its year.
function controlRetainYear(annualId, retainId, initial) { var retain = GBI(retainId); if (!GBI(annualId).checked) retain.checked = true; retain.disabled = !GBI(annualId).checked; }
function callMergeFieldDlg(ownerType, targ, expired) { window.open('../Dialogs/selectmergefieldsdlg.aspx?ownertype=' + ownerType + '&targ=' + encodeURIComponent(targ), 'mergefields', 'width=480,height=520,resizable=yes'); return false; }
</script>
<h2><asp:Image ID="SectionImage" runat="server" /> <asp:Label ID="SectionTitle" runat="server" /></h2>
<h3><asp:Label ID="SectionSubTitle" runat="server" /></h3>
<asp:Table ID="HomePageTable" runat="server" />
<asp:PlaceHolder ID="phAddFieldMenu" runat="server" />
<asp:MultiView ID="UDFsMultiView" runat="server">
<asp:View ID="UDFView" runat="server">
<table><tr><td valign="top">
<vw:ValuePathTreeView ID="UdfTreeView" runat="server" OnSelectedNodeChanged="UdfTreeView_SelectedNodeChanged" />
</td><td valign="top">
<asp:Panel ID="MainUdfPanel" runat="server">
  <asp:MultiView ID="UdfButtonsMultiView" runat="server" ActiveViewIndex="0">
    <asp:View ID="UdfButtonView" runat="server">
      <vw:ImageLinkButton ID="AddFieldDDMenu" runat="server" OnClick="AddFieldDDMenu_OnClick" />
      <vw:ImageLinkButton ID="AddFieldButton" runat="server" />
      <vw:ImageLinkButton ID="AddFolderButton" runat="server" OnClick="AddFolderButton_OnClick" />
      <vw:ImageLinkButton ID="AddAlphanumericButton" runat="server" OnClick="AddAlphanumericButton_OnClick" />
      <vw:ImageLinkButton ID="AddFormulaButton" runat="server" OnClick="AddFormulaButton_OnClick" />
      <vw:ImageLinkButton ID="AddNumericButton" runat="server" OnClick="AddNumericButton_OnClick" />
      <vw:ImageLinkButton ID="AddDateButton" runat="server" OnClick="AddDateButton_OnClick" />
      <vw:ImageLinkButton ID="AddTableButton" runat="server" OnClick="AddTableButton_OnClick" />
      <vw:ImageLinkButton ID="AddYesNoButton" runat="server" OnClick="AddYesNoButton_OnClick" />
      <vw:ImageLinkButton ID="SaveAsButton" runat="server" OnClick="SaveAsButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfButton" runat="server" OnClick="DeleteUdfButton_OnClick" />
      <vw:ImageLinkButton ID="MoveUpButton" runat="server" OnClick="MoveUpButton_OnClick" />
      <vw:ImageLinkButton ID="MoveDownButton" runat="server" OnClick="MoveDownButton_OnClick" />
      <vw:ImageLinkButton ID="MoveToButton" runat="server" OnClick="MoveToButton_OnClick" />
    </asp:View>
    <asp:View ID="DeleteUdfConfirmView" runat="server">
      <vw:ImageLinkButton ID="DeleteUdfYesButton" runat="server" OnClick="DeleteUdfYesButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfNoButton" runat="server" OnClick="DeleteUdfNoButton_OnClick" />
      <asp:Label ID="DeleteUdfConfirmLabel" runat="server" />
    </asp:View>
    <asp:View ID="ManipulateUdfConfirmView" runat="server">
      <asp:Label ID="ManipulateUdfConfirmLabel" runat="server" />
      <vw:ImageLinkButton ID="ManipulateUdfCancelButton" runat="server" OnClick="ManipulateUdfCancelButton_OnClick" />
    </asp:View>
  </asp:MultiView>
</asp:Panel>
<asp:Panel ID="UdfAlphanumericPanel" runat="server" Visible="false">
  <asp:Label ID="UdfAlphanumericFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfAlphanumericSubmitButton" runat="server" OnClick="UdfAlphanumericSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfAlphanumericCancelButton" runat="server" OnClick="UdfAlphanumericCancelButton_Click" />
  <asp:CheckBox ID="UdfAlphanumericAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfAlphanumericAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfAlphanumericAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfAlphanumericMandatory" runat="server" />
  <asp:CheckBox ID="UdfAlphanumericEncrypted" runat="server" />
  <asp:CheckBox ID="UdfAlphanumericInactive" runat="server" />
  <asp:DropDownList ID="UdfAlphanumericOwner" runat="server" />
  <asp:DropDownList ID="UdfAlphanumericReadAccess" runat="server" />
  <asp:DropDownList ID="UdfAlphanumericCreator" runat="server" />
  <asp:DropDownList ID="UdfAlphanumericRequestedBy" runat="server" />
  <asp:TextBox ID="UdfAlphanumericDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfAlphanumericParentFolder" runat="server" />
  <asp:TextBox ID="UdfAlphanumericName" runat="server" />
  <asp:TextBox ID="UdfAlphanumericMaximumCharacters" runat="server" />
  <div id="UdfAlphanumericInactiveError" runat="server"></div>
  <div id="UdfAlphanumericAbEntrySettings" runat="server"></div>
  <asp:Label ID="UdfAlphanumericDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfAlphanumericMaxCharsValidator" runat="server" />
  <asp:Label ID="UdfAlphanumericDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfAlphanumericMustSelectClientType" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfFormulaPanel" runat="server" Visible="false">
  <asp:Label ID="UdfFormulaFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfFormulaSubmitButton" runat="server" OnClick="UdfFormulaSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfFormulaCancelButton" runat="server" OnClick="UdfFormulaCancelButton_Click" />
  <asp:CheckBox ID="UdfFormulaAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfFormulaAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfFormulaAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfFormulaEncrypted" runat="server" />
  <asp:CheckBox ID="UdfFormulaInactive" runat="server" />
  <asp:CheckBox ID="UdfFormulaIncludeInHotlist" runat="server" />
  <asp:CheckBox ID="UdfFormulaAnnuallyRecurringEvent" runat="server" />
  <asp:CheckBox ID="UdfFormulaRetainYear" runat="server" />
  <asp:DropDownList ID="UdfFormulaReturnType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="UdfFormulaReturnType_SelectedIndexChanged" />
  <asp:TextBox ID="UdfFormulaDecimalPlaces" runat="server" />
  <asp:TextBox ID="UdfFormulaName" runat="server" />
  <asp:DropDownList ID="UdfFormulaCreator" runat="server" />
  <asp:DropDownList ID="UdfFormulaRequestedBy" runat="server" />
  <asp:DropDownList ID="UdfFormulaOwner" runat="server" />
  <asp:DropDownList ID="UdfFormulaReadAccess" runat="server" />
  <div id="UdfFormulaAbEntrySettings" runat="server"></div>
  <asp:TextBox ID="UdfFormulaDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfFormulaParentFolder" runat="server" />
  <asp:Label ID="UdfFormulaDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfFormulaProblem" runat="server" />
  <asp:Label ID="UdfFormulaMaxCharsValidator" runat="server" />
  <asp:Label ID="UdfFormulaDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfFormulaMustSelectClientType" runat="server" />
  <asp:TextBox ID="UdfFormulaMaximumCharacters" runat="server" />
  <asp:Label ID="UdfFormulaDecPlacesValidator" runat="server" />
  <asp:Button ID="btnInsertField" runat="server" />
  <asp:Label ID="lblFormulaHeader" runat="server" />
  <asp:TextBox ID="txtFormula" runat="server" />
  <div id="FormulaRow4" runat="server"></div>
  <div id="FormulaAttrEncryptedRow" runat="server"></div>
  <div id="FormulaAttrInactiveRow" runat="server"></div>
  <div id="FormulaAttrInactive2Row" runat="server"></div>
  <div id="FormulaAttrMaxCharsRow" runat="server"></div>
  <div id="FormulaAttrMaxChars2Row" runat="server"></div>
  <div id="FormulaAttrDecPlacesRow" runat="server"></div>
  <div id="FormulaAttrDecPlaces2Row" runat="server"></div>
  <div id="FormulaAttrInHotlistRow" runat="server"></div>
  <div id="FormulaAttrAnnuallyRecurringEvent" runat="server"></div>
  <div id="FormulaAttrRetainYear" runat="server"></div>
</asp:Panel>
<asp:Panel ID="UdfNumericPanel" runat="server" Visible="false">
  <asp:Label ID="UdfNumericFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfNumericSubmitButton" runat="server" OnClick="UdfNumericSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfNumericCancelButton" runat="server" OnClick="UdfNumericCancelButton_Click" />
  <asp:CheckBox ID="UdfNumericAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfNumericAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfNumericAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfNumericMandatory" runat="server" />
  <asp:CheckBox ID="UdfNumericInactive" runat="server" />
  <asp:TextBox ID="UdfNumericName" runat="server" />
  <asp:DropDownList ID="UdfNumericCreator" runat="server" />
  <asp:DropDownList ID="UdfNumericRequestedBy" runat="server" />
  <asp:DropDownList ID="UdfNumericOwner" runat="server" />
  <asp:DropDownList ID="UdfNumericReadAccess" runat="server" />
  <asp:TextBox ID="UdfNumericDecimalPlaces" runat="server" />
  <div id="UdfNumericInactiveError" runat="server"></div>
  <div id="UdfNumericAbEntrySettings" runat="server"></div>
  <asp:TextBox ID="UdfNumericDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfNumericParentFolder" runat="server" />
  <asp:Label ID="UdfNumericDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfNumericDecPlacesValidator" runat="server" />
  <asp:Label ID="UdfNumericDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfNumericMustSelectClientType" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfDatePanel" runat="server" Visible="false">
  <asp:Label ID="UdfDateFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfDateSubmitButton" runat="server" OnClick="UdfDateSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfDateCancelButton" runat="server" OnClick="UdfDateCancelButton_Click" />
  <asp:CheckBox ID="UdfDateAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfDateAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfDateAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfDateIncludeInHotlist" runat="server" />
  <asp:CheckBox ID="UdfDateAnnuallyRecurringEvent" runat="server" />
  <asp:CheckBox ID="UdfDateRetainYear" runat="server" />
  <asp:CheckBox ID="UdfDateMandatory" runat="server" />
  <asp:CheckBox ID="UdfDateInactive" runat="server" />
  <asp:TextBox ID="UdfDateName" runat="server" />
  <asp:DropDownList ID="UdfDateCreator" runat="server" />
  <asp:DropDownList ID="UdfDateRequestedBy" runat="server" />
  <asp:DropDownList ID="UdfDateOwner" runat="server" />
  <asp:DropDownList ID="UdfDateReadAccess" runat="server" />
  <div id="UdfDateInactiveError" runat="server"></div>
  <div id="UdfDateAbEntrySettings" runat="server"></div>
  <asp:TextBox ID="UdfDateDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfDateParentFolder" runat="server" />
  <asp:Label ID="UdfDateDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfDateDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfDateMustSelectClientType" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfTablePanel" runat="server" Visible="false">
  <asp:Label ID="UdfTableFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfTableSubmitButton" runat="server" OnClick="UdfTableSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfTableCancelButton" runat="server" OnClick="UdfTableCancelButton_Click" />
  <asp:CheckBox ID="UdfTableAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfTableAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfTableAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfTableMandatory" runat="server" />
  <asp:CheckBox ID="UdfTableSingleSelection" runat="server" />
  <asp:CheckBox ID="UdfTableInactive" runat="server" />
  <asp:TextBox ID="UdfTableName" runat="server" />
  <asp:DropDownList ID="UdfTableCreator" runat="server" />
  <asp:DropDownList ID="UdfTableRequestedBy" runat="server" />
  <asp:DropDownList ID="UdfTableOwner" runat="server" />
  <asp:DropDownList ID="UdfTableReadAccess" runat="server" />
  <div id="UdfTableInactiveError" runat="server"></div>
  <div id="UdfTableAbEntrySettings" runat="server"></div>
  <asp:TextBox ID="UdfTableDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfTableParentFolder" runat="server" />
  <asp:Label ID="UdfTableDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfTableDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfTableMustSelectClientType" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfYesNoPanel" runat="server" Visible="false">
  <asp:Label ID="UdfYesNoFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfYesNoSubmitButton" runat="server" OnClick="UdfYesNoSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfYesNoCancelButton" runat="server" OnClick="UdfYesNoCancelButton_Click" />
  <asp:CheckBox ID="UdfYesNoAddedToCompany" runat="server" />
  <asp:CheckBox ID="UdfYesNoAddedToIndividual" runat="server" />
  <asp:CheckBox ID="UdfYesNoAddedToContact" runat="server" />
  <asp:CheckBox ID="UdfYesNoMandatory" runat="server" />
  <asp:CheckBox ID="UdfYesNoInactive" runat="server" />
  <asp:TextBox ID="UdfYesNoName" runat="server" />
  <asp:DropDownList ID="UdfYesNoCreator" runat="server" />
  <asp:DropDownList ID="UdfYesNoRequestedBy" runat="server" />
  <asp:DropDownList ID="UdfYesNoOwner" runat="server" />
  <asp:DropDownList ID="UdfYesNoReadAccess" runat="server" />
  <div id="UdfYesNoAbEntrySettings" runat="server"></div>
  <div id="UdfYesNoInactiveError" runat="server"></div>
  <asp:TextBox ID="UdfYesNoDescription" runat="server" TextMode="MultiLine" />
  <asp:Label ID="UdfYesNoParentFolder" runat="server" />
  <asp:Label ID="UdfYesNoDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfYesNoDescriptionLengthError" runat="server" />
  <asp:Label ID="UdfYesNoMustSelectClientType" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfFolderPanel" runat="server" Visible="false">
  <asp:Label ID="UdfFolderFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfFolderSubmitButton" runat="server" OnClick="UdfFolderSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfFolderCancelButton" runat="server" OnClick="UdfFolderCancelButton_Click" />
  <asp:CheckBox ID="UdfFolderInactive" runat="server" />
  <asp:TextBox ID="UdfFolderName" runat="server" />
  <asp:Label ID="UdfFolderParentFolder" runat="server" />
  <input type="hidden" id="UdfFolderContainsMandatoryFlag" runat="server" />
  <asp:Label ID="UdfFolderContainsMandatoryError" runat="server" />
  <asp:Label ID="UdfFolderDuplicateNameWarning" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfMoveToPanel" runat="server" Visible="false">
  <asp:Label ID="UdfMoveToFormLabel" runat="server" />
  <vw:ImageLinkButton ID="UdfMoveToSubmitButton" runat="server" OnClick="UdfMoveToSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfMoveToCancelButton" runat="server" OnClick="UdfMoveToCancelButton_Click" />
  <asp:Label ID="UdfMoveToWarning" runat="server" />
  <asp:DropDownList ID="UdfMoveToFolder" runat="server" />
  <asp:Label ID="UdfMoveToName" runat="server" />
  <input type="hidden" id="UdfMoveToMandatory" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfItemUpdatePanel" runat="server" Visible="false">
  <asp:CheckBox ID="UdfItemInactive" runat="server" />
  <asp:CheckBox ID="UdfItemDefault" runat="server" />
  <vw:ImageLinkButton ID="UdfItemSubmitButton" runat="server" OnClick="UdfItemSubmitButton_Click" />
  <vw:ImageLinkButton ID="UdfItemCancelButton" runat="server" OnClick="UdfItemCancelButton_Click" />
  <asp:Label ID="UdfItemDuplicateNameWarning" runat="server" />
  <asp:Label ID="UdfItemFormLabel" runat="server" />
  <asp:TextBox ID="UdfItemName" runat="server" />
  <asp:DropDownList ID="UdfItemCreator" runat="server" />
  <asp:DropDownList ID="UdfItemRequestedBy" runat="server" />
</asp:Panel>
<asp:Panel ID="UdfItemPanel" runat="server" Visible="false">
  <vw:ValuePathTreeView ID="UdfItemTreeView" runat="server" OnSelectedNodeChanged="UdfItemTreeView_SelectedNodeChanged" ShowCheckBoxes="Leaf" />
  <asp:MultiView ID="UdfItemButtonsMultiView" runat="server" ActiveViewIndex="0">
    <asp:View ID="UdfItemButtonView" runat="server">
      <vw:ImageLinkButton ID="MoveUpUdfItemButton" runat="server" OnClick="MoveUpUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="MoveDownUdfItemButton" runat="server" OnClick="MoveDownUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfItemButton" runat="server" OnClick="DeleteUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="CancelUdfItemButton" runat="server" OnClick="CancelUdfItemButton_OnClick" />
    </asp:View>
    <asp:View ID="DeleteUdfItemConfirmView" runat="server">
      <vw:ImageLinkButton ID="DeleteUdfItemYesButton" runat="server" OnClick="DeleteUdfItemYesButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfItemNoButton" runat="server" OnClick="DeleteUdfItemNoButton_OnClick" />
      <asp:Label ID="DeleteUdfItemConfirmLabel" runat="server" />
    </asp:View>
  </asp:MultiView>
</asp:Panel>
<div>
  <asp:MultiView ID="UdfButtonsMultiView2" runat="server" ActiveViewIndex="0">
    <asp:View ID="UdfButtonView2" runat="server">
      <vw:ImageLinkButton ID="AddFieldDDMenu2" runat="server" OnClick="AddFieldDDMenu_OnClick" />
      <vw:ImageLinkButton ID="AddFieldButton2" runat="server" />
      <vw:ImageLinkButton ID="AddFolderButton2" runat="server" OnClick="AddFolderButton_OnClick" />
      <vw:ImageLinkButton ID="AddAlphanumericButton2" runat="server" OnClick="AddAlphanumericButton_OnClick" />
      <vw:ImageLinkButton ID="AddFormulaButton2" runat="server" OnClick="AddFormulaButton_OnClick" />
      <vw:ImageLinkButton ID="AddNumericButton2" runat="server" OnClick="AddNumericButton_OnClick" />
      <vw:ImageLinkButton ID="AddDateButton2" runat="server" OnClick="AddDateButton_OnClick" />
      <vw:ImageLinkButton ID="AddTableButton2" runat="server" OnClick="AddTableButton_OnClick" />
      <vw:ImageLinkButton ID="AddYesNoButton2" runat="server" OnClick="AddYesNoButton_OnClick" />
      <vw:ImageLinkButton ID="SaveAsButton2" runat="server" OnClick="SaveAsButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfButton2" runat="server" OnClick="DeleteUdfButton_OnClick" />
      <vw:ImageLinkButton ID="MoveUpButton2" runat="server" OnClick="MoveUpButton_OnClick" />
      <vw:ImageLinkButton ID="MoveDownButton2" runat="server" OnClick="MoveDownButton_OnClick" />
      <vw:ImageLinkButton ID="MoveToButton2" runat="server" OnClick="MoveToButton_OnClick" />
    </asp:View>
    <asp:View ID="DeleteUdfConfirmView2" runat="server">
      <vw:ImageLinkButton ID="DeleteUdfYesButton2" runat="server" OnClick="DeleteUdfYesButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfNoButton2" runat="server" OnClick="DeleteUdfNoButton_OnClick" />
      <asp:Label ID="DeleteUdfConfirmLabel2" runat="server" />
    </asp:View>
    <asp:View ID="ManipulateUdfConfirmView2" runat="server">
      <asp:Label ID="ManipulateUdfConfirmLabel2" runat="server" />
      <vw:ImageLinkButton ID="ManipulateUdfCancelButton2" runat="server" OnClick="ManipulateUdfCancelButton_OnClick" />
    </asp:View>
  </asp:MultiView>
  <asp:MultiView ID="UdfItemButtonsMultiView2" runat="server" ActiveViewIndex="0">
    <asp:View ID="UdfItemButtonView2" runat="server">
      <vw:ImageLinkButton ID="MoveUpUdfItemButton2" runat="server" OnClick="MoveUpUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="MoveDownUdfItemButton2" runat="server" OnClick="MoveDownUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfItemButton2" runat="server" OnClick="DeleteUdfItemButton_OnClick" />
      <vw:ImageLinkButton ID="CancelUdfItemButton2" runat="server" OnClick="CancelUdfItemButton_OnClick" />
    </asp:View>
    <asp:View ID="DeleteUdfItemConfirmView2" runat="server">
      <vw:ImageLinkButton ID="DeleteUdfItemYesButton2" runat="server" OnClick="DeleteUdfItemYesButton_OnClick" />
      <vw:ImageLinkButton ID="DeleteUdfItemNoButton2" runat="server" OnClick="DeleteUdfItemNoButton_OnClick" />
      <asp:Label ID="DeleteUdfItemConfirmLabel2" runat="server" />
    </asp:View>
  </asp:MultiView>
</div>
<div>
  <asp:Label ID="lblItemName" runat="server" />
  <asp:Label ID="lblCreationDetails" runat="server" />
  <asp:Label ID="lblItemCreator" runat="server" />
  <asp:Label ID="lblItemRequestedBy" runat="server" />
  <asp:Label ID="lblFldProp" runat="server" />
  <asp:Label ID="lblFormulaReturnType" runat="server" />
  <asp:Label ID="lblFolderName" runat="server" />
  <asp:Label ID="lblAlphanumericName" runat="server" />
  <asp:Label ID="lblFormulaName" runat="server" />
  <asp:Label ID="lblFldMaybeAdded" runat="server" />
  <asp:Label ID="lblFldMaybeAdded44" runat="server" />
  <asp:Label ID="Label1" runat="server" />
  <asp:Label ID="Label7" runat="server" />
  <asp:Label ID="lblAlphanumericMaximumCharacters" runat="server" />
  <asp:Label ID="lblFormulaMaximumCharacters" runat="server" />
  <asp:Label ID="lblAccessRight" runat="server" />
  <asp:Label ID="lblAlphanumericOwner" runat="server" />
  <asp:Label ID="lblAlphanumericReadAccess" runat="server" />
  <asp:Label ID="lblFormulaOwner" runat="server" />
  <asp:Label ID="lblFormulaReadAccess" runat="server" />
  <asp:Label ID="lblCreationDetails1" runat="server" />
  <asp:Label ID="lblAlphanumericCreator" runat="server" />
  <asp:Label ID="lblAlphanumericRequestedBy" runat="server" />
  <asp:Label ID="lblAlphanumericDescription" runat="server" />
  <asp:Label ID="lblFormulaCreator" runat="server" />
  <asp:Label ID="lblFormulaRequestedBy" runat="server" />
  <asp:Label ID="lblFormulaDescription" runat="server" />
  <asp:Label ID="lblFldProp1" runat="server" />
  <asp:Label ID="lblFolderName1" runat="server" />
  <asp:Label ID="lblNumericName" runat="server" />
  <asp:Label ID="lblFldMaybeAdded1" runat="server" />
  <asp:Label ID="lblAttribute" runat="server" />
  <asp:Label ID="lblNumericDecimalPlaces" runat="server" />
  <asp:Label ID="lblFormulaDecimalPlaces" runat="server" />
  <asp:Label ID="lblAccessRight1" runat="server" />
  <asp:Label ID="lblNumericOwner" runat="server" />
  <asp:Label ID="lblNumericReadAccess" runat="server" />
  <asp:Label ID="lblCreationDetail" runat="server" />
  <asp:Label ID="lblNumericCreator" runat="server" />
  <asp:Label ID="lblNumericRequestedBy" runat="server" />
  <asp:Label ID="lblNumericDescription" runat="server" />
  <asp:Label ID="lblFldProp2" runat="server" />
  <asp:Label ID="lblFolderName2" runat="server" />
  <asp:Label ID="lblDateName" runat="server" />
  <asp:Label ID="lblFldMaybeAdded2" runat="server" />
  <asp:Label ID="lblAttribute2" runat="server" />
  <asp:Label ID="lblAccessRight2" runat="server" />
  <asp:Label ID="lblDateOwner" runat="server" />
  <asp:Label ID="lblDateReadAccess" runat="server" />
  <asp:Label ID="lblCreationDetails2" runat="server" />
  <asp:Label ID="lblDateCreator" runat="server" />
  <asp:Label ID="lblDateRequestedBy" runat="server" />
  <asp:Label ID="lblDateDescription" runat="server" />
  <asp:Label ID="lblFldProp3" runat="server" />
  <asp:Label ID="lblFldProp5" runat="server" />
  <asp:Label ID="lblFolderName3" runat="server" />
  <asp:Label ID="lblTableName" runat="server" />
  <asp:Label ID="lblYesNoName" runat="server" />
  <asp:Label ID="lblFldMaybeAdded3" runat="server" />
  <asp:Label ID="lblAttribute3" runat="server" />
  <asp:Label ID="lblAttribute4" runat="server" />
  <asp:Label ID="lblAccessRight3" runat="server" />
  <asp:Label ID="lblAccessRight4" runat="server" />
  <asp:Label ID="lblAccessRight44" runat="server" />
  <asp:Label ID="lblTableOwner" runat="server" />
  <asp:Label ID="lblTableReadAccess" runat="server" />
  <asp:Label ID="lblYesNoOwner" runat="server" />
  <asp:Label ID="lblYesNoReadAccess" runat="server" />
  <asp:Label ID="lblCreationDetails3" runat="server" />
  <asp:Label ID="lblCreationDetails4" runat="server" />
  <asp:Label ID="lblCreationDetails44" runat="server" />
  <asp:Label ID="lblTableCreator" runat="server" />
  <asp:Label ID="lblTableRequestedBy" runat="server" />
  <asp:Label ID="lblTableDescription" runat="server" />
  <asp:Label ID="lblYesNoCreator" runat="server" />
  <asp:Label ID="lblYesNoRequestedBy" runat="server" />
  <asp:Label ID="lblYesNoDescription" runat="server" />
  <asp:Label ID="lblFolderProp" runat="server" />
  <asp:Label ID="lblParentFolder" runat="server" />
  <asp:Label ID="lblParentFolder44" runat="server" />
  <asp:Label ID="lblFolderName4" runat="server" />
  <asp:Label ID="lblFolderName5" runat="server" />
  <asp:Label ID="lblFldProp4" runat="server" />
  <asp:Label ID="lblFldProp44" runat="server" />
  <asp:Label ID="lblMoveToName" runat="server" />
  <asp:Label ID="lblFolder" runat="server" />
  <asp:Label ID="lblName" runat="server" />
  <asp:Label ID="lblType" runat="server" />
  <asp:Label ID="lblReqBy" runat="server" />
  <vw:ImageLinkButton ID="ItemsButton" runat="server" OnClick="ItemsButton_OnClick" />
  <vw:ImageLinkButton ID="ItemsButton2" runat="server" OnClick="ItemsButton_OnClick" />
  <asp:Label ID="Label3" runat="server" />
  <input type="hidden" id="CurrentTableElemText" runat="server" />
  <input type="hidden" id="CurrentSelectedTreeNodeValuePath" runat="server" />
  <input type="hidden" id="NewlyCreatedNodeValue" runat="server" />
  <input type="hidden" id="UdfTreeViewEnabledFlag" runat="server" />
</div>
</td></tr></table>
</asp:View>
</asp:MultiView>
</asp:Content>
