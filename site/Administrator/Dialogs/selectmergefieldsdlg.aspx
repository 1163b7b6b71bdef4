<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Administrator.Dialogs.SelectMergeFieldsDlg" %>
<!DOCTYPE html>
<html>
<head><title><%# interfaceStringDialogTitle %></title>
<script type="text/javascript">
function doSubmit() { var t = window.opener ? window.opener.document.getElementById('<%= HttpUtility.JavaScriptStringEncode(m_sTarg) %>') : null; if (t) t.value += document.getElementById('SelectedMergeField').value; window.close(); }
function doCancel() { window.close(); return false; }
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
