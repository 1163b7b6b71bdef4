<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.AddressBook.MoveContact.MoveContact" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title>
<script type="text/javascript">
// '1' after a move: the address book that opened the dialog shows its list again.
function window_close(v) { if (v == '1' && window.opener) window.opener.location.href = window.opener.location.href; window.close(); }
// The target has no mailing address: the pick-address dialog copies one to it (OK, '1') or not, then the move goes on.
function PickMailingAddress() { window.open('PickAddress.aspx?sourceKey=' + encodeURIComponent(document.getElementById('hidSourceKey').value) + '&targetKey=' + encodeURIComponent(document.getElementById('hidTargetKey').value), '_blank', 'width=460,height=460'); }
function addressPicked(v) { document.getElementById('hidRefreshCmd').value = v == '1' ? 'AddressPicked' : 'NoAddressPicked'; document.forms[0].submit(); }
</script></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="hidRefreshCmd" runat="server" />
<input type="hidden" id="hidSourceKey" runat="server" />
<input type="hidden" id="hidTargetKey" runat="server" />
<input type="hidden" id="hidMovedContactKey" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" />
<asp:Label ID="lblSourceEntry" runat="server" />
<asp:TextBox ID="tbSourceEntry" runat="server" />
<asp:Label ID="lblTargetEntry" runat="server" />
<asp:TextBox ID="tbTargetEntry" runat="server" />
<asp:Table runat="server"><asp:TableRow runat="server"><asp:TableCell ID="tcOptions" runat="server" /></asp:TableRow></asp:Table>
<asp:CheckBox ID="cbUseMainAddress" runat="server" />
<asp:Label ID="lblUseMainAddress" runat="server" />
<asp:CheckBox ID="cbPrefixNotes" runat="server" />
<asp:Label ID="lblPrefixNotes" runat="server" />
<asp:TextBox ID="txtContactMoved" runat="server" />
<asp:CheckBox ID="cbMaintainAssociation" runat="server" />
<asp:Label ID="lblMaintainAssociation" runat="server" />
<asp:CheckBox ID="cbUpdateRelatedEntries" runat="server" />
<asp:Label ID="lblUpdateRelatedEntries" runat="server" />
<asp:CheckBox ID="cbUpdateFavoriteLists" runat="server" />
<asp:Label ID="lblUpdateFavoriteLists" runat="server" />
<asp:CheckBox ID="cbUpdateCampaigns" runat="server" />
<asp:Label ID="lblUpdateCampaigns" runat="server" />
<asp:CheckBox ID="cbDeleteSourceEntry" runat="server" />
<asp:Label ID="lblDeleteSourceEntry" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:Button ID="btnOK" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
