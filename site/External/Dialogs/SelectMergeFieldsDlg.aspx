<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.SelectMergeFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title>Merge fields</title>
<script type="text/javascript">
function doCancel() { window.returnValue = ''; window.close(); }
function doSubmit() { var v = document.getElementById('SelectedMergeField').value; window.returnValue = v; if (window.opener && window.opener.mergeFieldChosen) window.opener.mergeFieldChosen(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:ListBox ID="FieldsList" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
<p><asp:TextBox ID="SelectedMergeField" runat="server" /></p>
<asp:Button ID="OkButton" runat="server" Text="OK" /> <asp:Button ID="CancelButton" runat="server" Text="Cancel" />
</form>
</body>
</html>
