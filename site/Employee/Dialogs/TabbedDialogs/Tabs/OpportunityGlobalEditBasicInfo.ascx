<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.OpportunityGlobalEditBasicInfo" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<script type="text/javascript">
function statusRadios() { return document.getElementsByName('oppStatus'); }
// The reason list offers the reasons of the chosen status (reasonList_<native status>, written by the tab); the reason
// chosen stays, or after a postback the one the tab names (currentReasonValue).
function fill_reasons() { var f = GBI(fieldReason), r = window['reasonList_' + GBI(hidStatus).value] || [], v = f.value || window.currentReasonValue;
  f.options.length = 0;
  for (var i = 0; i < r.length; i++) f.options.add(new Option(r[i][0], r[i][1]));
  f.value = v; if (f.selectedIndex < 0) f.selectedIndex = 0; }
function edit_mode() { var r = statusRadios(); if (!GBI(fieldReason)) return;
  GBI(fieldCompletionDate).disabled = GBI(fieldReason).disabled = GBI(fieldComment).disabled = false;
  GBI(dropdownCompetitors).disabled = GBI(hidStatus).value != '3';
  for (var i = 0; i < r.length; i++) { r[i].disabled = false; r[i].onchange = fill_reasons; }
  fill_reasons(); }
function disable_new_and_update() { var r = statusRadios(); for (var i = 0; i < r.length; i++) if (r[i].value == '0' || r[i].value == '4') r[i].disabled = true; }
</script>
<input type="hidden" id="UdfCollectionCodeHolder" runat="server" />
<input type="hidden" id="CurrentServerDate" runat="server" />
<input type="hidden" id="CurrentRevenue" runat="server" />
<input type="hidden" id="hidContactKey" runat="server" />
<input type="hidden" id="SelectedContactKey" runat="server" />
<input type="hidden" id="hidStartDateValue" runat="server" />
<input type="hidden" id="hidCloseDateValue" runat="server" />
<asp:Button ID="btnSubTabBI" runat="server" OnClick="btnSubTabBI_Click" />
<asp:Button ID="btnSubTabUDFs" runat="server" OnClick="btnSubTabUDFs_Click" />
<asp:Button ID="btnSales" runat="server" OnClick="btnSales_Click" />
<asp:Button ID="btnCompPartns" runat="server" OnClick="btnCompPartns_Click" />
<asp:Button ID="btnStatus" runat="server" OnClick="btnStatus_Click" />
<asp:Panel ID="panelBasicInfo" runat="server">
  <asp:Label ID="labelContact" runat="server" />
  <asp:DropDownList ID="ddlContactName" runat="server" />
  <asp:Button ID="btnPickupContact" runat="server" OnClick="btnPickupContact_Click" />
  <asp:Label ID="labelObjective" runat="server" />
  <vw:MaxCombo2 ID="mcbObjective" runat="server" />
  <asp:Label ID="labelProduct" runat="server" />
  <asp:TextBox ID="fieldProduct" runat="server" />
  <asp:Button ID="btnProduct" runat="server" />
  <asp:Label ID="labelCategory" runat="server" />
  <asp:TextBox ID="fieldCategory" runat="server" />
  <asp:Button ID="btnCategory" runat="server" />
  <asp:Label ID="labelDescription" runat="server" />
  <asp:TextBox ID="fieldDescription" runat="server" TextMode="MultiLine" />
  <input type="button" id="btnPickupDesc" runat="server" />
  <asp:Label ID="labelStage" runat="server" />
  <asp:DropDownList ID="fieldStage" runat="server" />
  <asp:Label ID="labelConfidence" runat="server" />
  <asp:DropDownList ID="fieldConfidence" runat="server" />
  <asp:Label ID="labelStatus" runat="server" />
  <asp:TextBox ID="fieldStatus" runat="server" />
  <asp:Label ID="labelRevenueCurrency" runat="server" />
  <asp:DropDownList ID="fieldRevenueCurrency" runat="server" />
  <asp:Label ID="labelStartDate" runat="server" />
  <asp:DropDownList ID="ddlStartDate" runat="server" />
  <asp:TextBox ID="fieldStartDate" runat="server" />
  <asp:PlaceHolder ID="StartDateCalendarButton" runat="server" />
  <asp:Label ID="labelCloseDate" runat="server" />
  <asp:DropDownList ID="ddlCloseDate" runat="server" />
  <asp:Label ID="labelNextAction" runat="server" />
  <asp:DropDownList ID="fieldNextAction" runat="server" />
  <asp:Label ID="labelRevenue" runat="server" />
  <vw:MaxCombo2 ID="mcbRevenue" runat="server" />
  <asp:TextBox ID="fieldRevenue" runat="server" />
  <asp:Label ID="labelCost" runat="server" />
  <vw:MaxCombo2 ID="mcbCost" runat="server" />
  <asp:TextBox ID="fieldCost" runat="server" />
  <asp:Label ID="labelSalesTeam" runat="server" />
  <asp:DropDownList ID="fieldSalesTeam" runat="server" AutoPostBack="true" OnSelectedIndexChanged="fieldSalesTeam_SelectedIndexChanged" />
  <asp:Label ID="labelOwner" runat="server" />
  <asp:DropDownList ID="fieldOwner" runat="server" />
</asp:Panel>
<asp:Panel ID="panelViewUDFs" runat="server" Visible="false">
  <asp:Table ID="tblUdfTreeView" runat="server"><asp:TableRow ID="ContentRow" runat="server"><asp:TableCell ID="cellTreeView" runat="server"><asp:TreeView ID="tvwUdfs" runat="server" /></asp:TableCell><asp:TableCell ID="cellUdf" runat="server"><asp:Table ID="tblUdfContent" runat="server" /></asp:TableCell></asp:TableRow></asp:Table>
  <asp:Table ID="tblUdfContent2" runat="server" />
  <asp:CheckBox ID="chkShowHidden" runat="server" AutoPostBack="true" OnCheckedChanged="chkShowHidden_CheckedChanged" />
</asp:Panel>
<input type="hidden" id="CurrentStrategyKey" runat="server" />
<input type="hidden" id="IsScheduled" runat="server" />
<asp:Panel ID="panelSales" runat="server" Visible="false">
  <iframe id="ifrActivs" width="100%" height="360" frameborder="0" style="display:none"></iframe>
</asp:Panel>
<input type="hidden" id="competitorKey" runat="server" />
<input type="hidden" id="partnerKey" runat="server" />
<asp:Panel ID="panelCompPartns" runat="server" Visible="false">
  <asp:ListBox ID="listCompetitors" runat="server" />
  <asp:Button ID="btnAssignCompetitor" runat="server" OnClick="btnAssignCompetitor_Click" />
  <asp:Button ID="btnUnassignCompetitor" runat="server" OnClick="btnUnassignCompetitor_Click" />
  <asp:TextBox ID="txtCommentsCompetitor" runat="server" />
  <asp:ListBox ID="listPartners" runat="server" />
  <asp:Button ID="btnAssignPartner" runat="server" OnClick="btnAssignPartner_Click" />
  <asp:Button ID="btnUnassignPartner" runat="server" OnClick="btnUnassignPartner_Click" />
  <asp:TextBox ID="txtCommentsPartner" runat="server" />
</asp:Panel>
<input type="hidden" id="hidStatus" runat="server" />
<input type="hidden" id="hidAlreadyClosed" runat="server" />
<input type="hidden" id="hidCloseDate" runat="server" />
<input type="hidden" id="hidPreviousComment" runat="server" />
<asp:Panel ID="panelStatus" runat="server" Visible="false">
  <%-- native status codes (hidStatus); none chosen ("-1") leaves the opportunities' status as it is --%>
  <div id="oppStatusChoice">
  <label><input type="radio" name="oppStatus" value="0" /><%= interfaceStringNew %></label>
  <label><input type="radio" name="oppStatus" value="4" /><%= interfaceStringUpdated %></label>
  <label><input type="radio" name="oppStatus" value="2" /><%= interfaceStringInProgress %></label>
  <label><input type="radio" name="oppStatus" value="1" /><%= interfaceStringWon %></label>
  <label><input type="radio" name="oppStatus" value="3" /><%= interfaceStringLostTo %></label>
  <label><input type="radio" name="oppStatus" value="5" /><%= interfaceStringAbandoned %></label>
  <label><input type="radio" name="oppStatus" value="6" /><%= interfaceStringSuspended %></label>
  </div>
  <script type="text/javascript">
  (function () { var h = GBI(hidStatus), r = statusRadios();
    for (var i = 0; i < r.length; i++) { r[i].checked = h && r[i].value == h.value; r[i].onclick = function () { GBI(hidStatus).value = this.value; GBI(dropdownCompetitors).disabled = this.value != '3'; }; } })();
  </script>
  <asp:Label ID="labelStatusRevenue" runat="server" />
  <asp:HiddenField ID="hidRevenue_Status" runat="server" />
  <asp:TextBox ID="fieldStatusRevenue" runat="server" />
  <asp:DropDownList ID="dropdownCompetitors" runat="server" />
  <asp:Label ID="labelCompletionDate" runat="server" />
  <vw:MaxDatePicker ID="fieldCompletionDate" runat="server" />
  <asp:Label ID="labelReason" runat="server" />
  <asp:DropDownList ID="fieldReason" runat="server" />
  <asp:Label ID="labelComment" runat="server" />
  <asp:TextBox ID="fieldComment" runat="server" />
</asp:Panel>
