<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.ABOpportunities" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<asp:Panel ID="panelView" runat="server">
  <mg:MaxGrid2 ID="oppsDialogGrid" runat="server" />
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server" />
<input type="hidden" name="oppSortExpr" value="" />
<script type="text/javascript">
var oppsDlgMaxGrid = { getCurrentKey: function () { var r = document.getElementsByName('<%= oppsDialogGrid.UniqueID %>$cur'); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; return ''; } };
function openOppDialog(query) { window.open('TabDialogFrame.aspx?TabDialog=Opportunity&' + query, '_blank', 'width=700,height=600,resizable=yes,scrollbars=yes'); return false; }
function openOpportunity(key) { return key == '' ? false : openOppDialog('key=' + encodeURIComponent(key)); }
function addNewOpportunity(key) { return openOppDialog('masterKey=' + key); }
</script>
