<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.SelectMergeFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
// OK hands the chosen field to the page that opened the dialog; with no field chosen (or no session) the dialog just closes.
function doSubmit() { var v = document.getElementById('SelectedMergeField').value; window.returnValue = v; if (v && window.opener && window.opener.mergeFieldChosen) window.opener.mergeFieldChosen(v); window.close(); }
function doCancel() { window.returnValue = ''; window.close(); }
</script></head>
<body>
<form id="Form1" runat="server">
<asp:RadioButtonList ID="rblOwnerType" runat="server" />
<p><%# interfaceStringAvailableFld %></p>
<asp:ListBox ID="FieldsList" runat="server" />
<asp:PlaceHolder ID="IFramePlaceHolder" runat="server" />
<p><%# interfaceStringSelFld %> <asp:TextBox ID="SelectedMergeField" runat="server" /></p>
<asp:Button ID="OkButton" runat="server" OnClick="OkButton_OnClick" /> <asp:Button ID="CancelButton" runat="server" />
</form>
</body>
</html>
