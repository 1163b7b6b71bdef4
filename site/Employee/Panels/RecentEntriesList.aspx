<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.RecentEntriesList" %>
<!DOCTYPE html>
<html>
<head><title>Recent Entries</title>
<script type="text/javascript">
function retrieverecent(key) { if (window.parent && window.parent.retrieverecent) window.parent.retrieverecent(key); }
function callSearchCatalog() { if (window.parent && window.parent.callSearchCatalog) window.parent.callSearchCatalog(); }
function viewAllFavoriteLists() { if (window.parent && window.parent.viewAllFavoriteLists) window.parent.viewAllFavoriteLists(); }
</script>
</head>
<body>
<form id="frmRecentEntries" runat="server">
<asp:PlaceHolder ID="phRecentEntriesList" runat="server" />
</form>
</body>
</html>
