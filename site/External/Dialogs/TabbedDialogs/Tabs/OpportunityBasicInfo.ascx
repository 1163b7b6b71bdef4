<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.OpportunityBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
function openCompetitorPicker() { return window.showModalDialog ? window.showModalDialog('../entrypicker.aspx', window, '') : ''; }
function openPartnerPicker() { return openCompetitorPicker(); }
function showUdfBtn(labelId, fieldId, buttonId) { var b = GBI(buttonId); if (b) b.style.display = ''; return true; }
function statusRadios() { return document.getElementsByName('oppStatus'); }
// The reason list offers the reasons of the chosen status (reasonList_<status>, written by the tab).
function fill_reasons() { var f = GBI(fieldReason), r = window['reasonList_' + GBI(hidStatus).value] || [], v = f.value;
  f.options.length = 0;
  for (var i = 0; i < r.length; i++) f.options.add(new Option(r[i][0], r[i][1]));
  f.value = v; if (f.selectedIndex < 0) f.selectedIndex = 0; }
function edit_mode() { var r = statusRadios(); if (!GBI(fieldReason)) return;
  GBI(fieldCompletionDate).disabled = GBI(fieldReason).disabled = GBI(fieldComment).disabled = false;
  GBI(dropdownCompetitors).disabled = GBI(hidStatus).value != '4';
  for (var i = 0; i < r.length; i++) { r[i].disabled = false; r[i].onchange = fill_reasons; }
  fill_reasons(); }
function disable_new_and_update() { var r = statusRadios(); for (var i = 0; i < r.length; i++) if (r[i].value == '0' || r[i].value == '6') r[i].disabled = true; }
function disable_for_view_mode() { var r = statusRadios(); for (var i = 0; i < r.length; i++) r[i].disabled = true; if (GBI(dropdownCompetitors)) GBI(dropdownCompetitors).disabled = true; }
function disableRbSelectorOn(i) { var r = document.querySelectorAll('input[type=radio][name$="rbSelector"]'); if (r[i]) r[i].disabled = true; }
</script>
<input type="hidden" id="NumberOfKUDFsToShow" runat="server" />
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="CurrentServerDate" runat="server" />
<div class="subTabs">
<asp:Button ID="btnSubTabBI" runat="server" CssClass="subTab" OnClick="SwitchToBasicInfo" />
<asp:Button ID="btnSubTabUDFs" runat="server" CssClass="subTab" OnClick="SwitchToUDFs" />
<asp:Button ID="btnSales" runat="server" CssClass="subTab" OnClick="SwitchToSales" />
<asp:Button ID="btnCompPartns" runat="server" CssClass="subTab" OnClick="SwitchToCompetitorsPartners" />
<asp:Button ID="btnStatus" runat="server" CssClass="subTab" OnClick="SwitchToStatus" />
</div>
<asp:Panel ID="panelBasicInfo" runat="server">
<asp:Panel ID="panelViewBasicInfo" runat="server">
<h4><%= interfaceStringOpptDescription %></h4>
<table>
<tr><td><asp:Label ID="labelCompany" runat="server" /></td><td><asp:Label ID="fieldCompany" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelContact" runat="server" /></td><td><asp:Label ID="fieldContact" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelObjective" runat="server" /></td><td><asp:Label ID="fieldObjective" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelProduct" runat="server" /></td><td><asp:Label ID="fieldProduct" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCategory" runat="server" /></td><td><asp:Label ID="fieldCategory" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelDescription" runat="server" /></td><td><asp:Label ID="fieldDescription" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringAnalysis %></h4>
<table>
<tr><td><asp:Label ID="labelStage" runat="server" /></td><td><asp:Label ID="fieldStage" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelConfidence" runat="server" /></td><td><asp:Label ID="fieldConfidence" runat="server" /></td></tr>
</table>
<asp:Label ID="lblKeyFieldsLabel" runat="server" /> <asp:DropDownList ID="ddKeyFields" runat="server" AutoPostBack="true" />
<asp:Label ID="labelKeyFields" runat="server" />
<h4><%= interfaceStringDetails %></h4>
<asp:Label ID="labelOpportunityDetails" runat="server" />
</asp:Panel>
<asp:Panel ID="panelEditBasicInfo" runat="server">
<input type="hidden" id="hidContactKey" runat="server" />
<h4><%= interfaceStringOpptDescription %></h4>
<table>
<tr><td><asp:Label ID="labelEditCompany" runat="server" /></td><td><asp:TextBox ID="fieldEditCompany" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="labelEditContact" runat="server" /></td><td><asp:TextBox ID="fieldEditContact" runat="server" /> <asp:Button ID="btnEditContact" runat="server" Text="..." OnClick="btnEditContact_Click" /></td></tr>
<tr><td><asp:Label ID="labelEditObjective" runat="server" /></td><td><asp:TextBox ID="fieldEditObjective" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelEditProduct" runat="server" /></td><td><asp:TextBox ID="fieldEditProduct" runat="server" /> <asp:Button ID="btnEditProduct" runat="server" Text="..." /></td></tr>
<tr><td><asp:Label ID="labelEditCategory" runat="server" /></td><td><asp:TextBox ID="fieldEditCategory" runat="server" /> <asp:Button ID="btnEditCategory" runat="server" Text="..." /></td></tr>
<tr><td><asp:Label ID="labelEditDescription" runat="server" /></td><td><asp:TextBox ID="fieldEditDescription" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<h4><%= interfaceStringAnalysis %></h4>
<table>
<tr><td><asp:Label ID="labelEditStage" runat="server" /></td><td><asp:Label ID="fieldEditStageReadOnly" runat="server" /><asp:DropDownList ID="fieldEditStage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="fieldEditStage_SelectedIndexChanged" /></td></tr>
<tr><td><asp:Label ID="labelEditConfidence" runat="server" /></td><td><asp:DropDownList ID="fieldEditConfidence" runat="server" /></td></tr>
</table>
<asp:Label ID="lblEditKeyFieldsLabel" runat="server" /> <asp:DropDownList ID="ddEditKeyFields" runat="server" AutoPostBack="true" />
<asp:Panel ID="panelKeyFieldsEdit" runat="server">
<table>
<tr><td><asp:Label ID="kudfLabel0" runat="server" /></td><td><asp:TextBox ID="kudf0fld" runat="server" /><asp:Button ID="kudf0btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel1" runat="server" /></td><td><asp:TextBox ID="kudf1fld" runat="server" /><asp:Button ID="kudf1btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel2" runat="server" /></td><td><asp:TextBox ID="kudf2fld" runat="server" /><asp:Button ID="kudf2btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel3" runat="server" /></td><td><asp:TextBox ID="kudf3fld" runat="server" /><asp:Button ID="kudf3btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel4" runat="server" /></td><td><asp:TextBox ID="kudf4fld" runat="server" /><asp:Button ID="kudf4btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel5" runat="server" /></td><td><asp:TextBox ID="kudf5fld" runat="server" /><asp:Button ID="kudf5btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel6" runat="server" /></td><td><asp:TextBox ID="kudf6fld" runat="server" /><asp:Button ID="kudf6btn" runat="server" /></td></tr>
<tr><td><asp:Label ID="kudfLabel7" runat="server" /></td><td><asp:TextBox ID="kudf7fld" runat="server" /><asp:Button ID="kudf7btn" runat="server" /></td></tr>
</table>
</asp:Panel>
<h4><%= interfaceStringDetails %></h4>
<table>
<tr><td><asp:Label ID="labelStatus" runat="server" /></td><td><asp:TextBox ID="fieldStatus" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label ID="labelRevenueCurrency" runat="server" /></td><td><asp:DropDownList ID="fieldRevenueCurrency" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelStartDate" runat="server" /></td><td><vw:MaxDatePicker ID="fieldStartDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelEditCloseDate" runat="server" /></td><td><vw:MaxDatePicker ID="fieldEditCloseDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelNextAction" runat="server" /></td><td><asp:DropDownList ID="fieldNextAction" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelEditRevenue" runat="server" /></td><td><asp:TextBox ID="fieldEditRevenue" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCost" runat="server" /></td><td><asp:TextBox ID="fieldCost" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelSalesTeam" runat="server" /></td><td><asp:DropDownList ID="fieldSalesTeam" runat="server" AutoPostBack="true" /></td></tr>
<tr><td><asp:Label ID="labelOwner" runat="server" /></td><td><asp:DropDownList ID="fieldOwner" runat="server" /></td></tr>
</table>
</asp:Panel>
</asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server">
<iframe id="ifrUDFs" width="100%" height="300" frameborder="0"></iframe>
</asp:Panel>
<asp:Panel ID="panelSales" runat="server">
<input type="hidden" id="CurrentStrategyKey" runat="server" />
<input type="hidden" id="IsScheduled" runat="server" />
<asp:RadioButtonList ID="rbSelector" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbSelector_SelectedIndexChanged" />
<iframe id="ifrActivs" width="100%" height="360" frameborder="0" style="display:none"></iframe>
</asp:Panel>
<asp:Panel ID="panelCompPartns" runat="server">
<input type="hidden" id="competitorKey" runat="server" />
<input type="hidden" id="partnerKey" runat="server" />
<h4 id="lblCompetitorHeader" runat="server"></h4>
<asp:ListBox ID="listCompetitors" runat="server" AutoPostBack="true" />
<asp:Button ID="btnAssignCompetitor" runat="server" OnClick="btnAssignCompetitor_Click" />
<asp:Button ID="btnUnassignCompetitor" runat="server" OnClick="btnUnassignCompetitor_Click" />
<div><%= interfaceStringCommentForCompetitor %></div>
<asp:TextBox ID="txtCommentsCompetitor" runat="server" TextMode="MultiLine" />
<h4 id="lblPartnerHeader" runat="server"></h4>
<asp:ListBox ID="listPartners" runat="server" AutoPostBack="true" />
<asp:Button ID="btnAssignPartner" runat="server" OnClick="btnAssignPartner_Click" />
<asp:Button ID="btnUnassignPartner" runat="server" OnClick="btnUnassignPartner_Click" />
<div><%= interfaceStringCommentForPartner %></div>
<asp:TextBox ID="txtCommentsPartner" runat="server" TextMode="MultiLine" />
</asp:Panel>
<asp:Panel ID="panelStatus" runat="server">
<input type="hidden" id="hidStatus" runat="server" />
<input type="hidden" id="hidAlreadyClosed" runat="server" />
<input type="hidden" id="hidCloseDate" runat="server" />
<input type="hidden" id="hidPreviousComment" runat="server" />
<h4><%= interfaceStringCreationCloseDate %></h4>
<table>
<tr><td><asp:Label ID="labelCreatedDate" runat="server" /></td><td><asp:Label ID="fieldCreatedDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelCloseDate" runat="server" /></td><td><asp:Label ID="fieldCloseDate" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringCurrWorkingStatus %></h4>
<div id="oppStatusChoice">
<label><input type="radio" name="oppStatus" value="0" /><%= interfaceStringNew %></label>
<label><input type="radio" name="oppStatus" value="6" /><%= interfaceStringUpdated %></label>
<label><input type="radio" name="oppStatus" value="3" /><%= interfaceStringInProgress %></label>
<label><input type="radio" name="oppStatus" value="1" /><%= interfaceStringWon %></label>
<label><input type="radio" name="oppStatus" value="4" /><%= interfaceStringLostTo %></label>
<label><input type="radio" name="oppStatus" value="2" /><%= interfaceStringAbandoned %></label>
<label><input type="radio" name="oppStatus" value="5" /><%= interfaceStringSuspended %></label>
</div>
<script type="text/javascript">
(function () { var h = GBI(hidStatus), r = document.getElementsByName('oppStatus');
  for (var i = 0; i < r.length; i++) { r[i].checked = h && r[i].value == h.value; r[i].onclick = function () { GBI(hidStatus).value = this.value; GBI(dropdownCompetitors).disabled = this.value != '4'; }; } })();
</script>
<table>
<tr><td><asp:Label ID="labelRevenue" runat="server" /></td><td><asp:TextBox ID="fieldRevenue" runat="server" /></td></tr>
<tr><td><%= interfaceStringLostTo %></td><td><asp:DropDownList ID="dropdownCompetitors" runat="server" /></td></tr>
</table>
<h4><%= interfaceStringCompletionDetails %></h4>
<table>
<tr><td><asp:Label ID="labelCompletionDate" runat="server" /></td><td><vw:MaxDatePicker ID="fieldCompletionDate" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelReason" runat="server" /></td><td><asp:DropDownList ID="fieldReason" runat="server" /></td></tr>
<tr><td><asp:Label ID="labelComment" runat="server" /></td><td><asp:TextBox ID="fieldComment" runat="server" TextMode="MultiLine" /></td></tr>
</table>
</asp:Panel>
<asp:PlaceHolder ID="scriptHolder" runat="server" />
