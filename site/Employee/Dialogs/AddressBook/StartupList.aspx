<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.StartupList.StartupList" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server">Startup List</title><script type="text/javascript">
function window_close(r) { window.close(); }
function validateInput(n) { return true; }
</script></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblOptions" runat="server" />
<asp:RadioButton ID="rbtnViewEmptyList" runat="server" GroupName="page" />
<asp:RadioButton ID="rbtnViewFromLastSession" runat="server" GroupName="page" />
<asp:RadioButton ID="rbtnViewLastSearch" runat="server" GroupName="page" />
<asp:RadioButton ID="rbtnViewFavList" runat="server" GroupName="page" />
<asp:DropDownList ID="FavoriteListDDL" runat="server" />
<asp:RadioButton ID="rbtnViewSavedSearch" runat="server" GroupName="page" />
<asp:DropDownList ID="SavedSearchDDL" runat="server" />
<asp:CheckBox ID="makedefault" runat="server" />
<asp:Button ID="btnContinue" runat="server" />
</form>
</body>
</html>
