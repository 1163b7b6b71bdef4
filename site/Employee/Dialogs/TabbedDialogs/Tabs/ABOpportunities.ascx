<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.ABOpportunities" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<asp:Panel ID="panelView" runat="server">
  <mg:MaxGrid2 ID="oppsDialogGrid" runat="server" />
</asp:Panel>
<asp:Panel ID="panelEdit" runat="server" />
<asp:PlaceHolder ID="ActiveXHolder" runat="server" />
<asp:HiddenField ID="hidOpportunityTabSelected" runat="server" />
<script type="text/javascript">
function openOpportunity() { var k = document.querySelector("input[name='<%= oppsDialogGrid.UniqueID %>$cur']:checked"); window.open("OpportunityTabDlg.aspx?key=" + (k ? k.value : ""), "_blank", "width=700,height=600"); return false; }
// The grid's Add button adds an opportunity of the entry (as the footer's Add, which this tab hides).
document.addEventListener('click', function (e) {
  var b = e.target.closest ? e.target.closest('button') : null;
  if (b && /\$cmd$/.test(b.name) && b.value == 'AddBtn') { e.preventDefault(); addNewOpportunity(encodeURIComponent(document.getElementById('hidDialogKey').value)); }
}, true);
function addNewOpportunity(key) { window.open("OpportunityTabDlg.aspx?masterKey=" + key, "_blank", "width=700,height=600"); return false; }
</script>
