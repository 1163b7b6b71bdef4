<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Web.UI.MaxPage" %>
<%@ Register TagPrefix="mg" Namespace="Valraria.Web.UI.MaxGrid" Assembly="Valraria.Web" %>
<script runat="server">
	// The quotas' list: the grid of QuotaGridDataProvider (kept in the session under "quotas").
	protected void Page_Load(object sender, EventArgs e)
	{
		QuotaGridDataProvider provider = (QuotaGridDataProvider)Valraria.Web.UI.MaxGrid.MaxGrid2DataServer.FindDataProvider(this, quotas.ID);
		quotas.DataProvider = provider ?? new QuotaGridDataProvider(Master, LoginString, CurrentUser);
	}
</script>
<!DOCTYPE html>
<html>
<head><title>Quotas</title>
<script type="text/javascript">function dialogDone(result) { if (result == 'doRefresh') document.forms[0].submit(); } // a quota stored in its dialog is listed</script></head>
<body>
<form id="Form1" runat="server">
<a href="#" onclick="window.open('../Dialogs/Quotas/QuotaProperties.aspx?mode=addNew', 'quota', 'width=520,height=640'); return false;">New quota</a> |
<a href="#" onclick="window.open('../Dialogs/Quotas/QuotaTemplates.aspx', 'templates', 'width=480,height=480'); return false;">Quota templates</a>
<mg:MaxGrid2 ID="quotas" runat="server" />
</form>
</body>
</html>
