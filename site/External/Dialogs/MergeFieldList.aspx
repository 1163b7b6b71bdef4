<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.MergeFieldList" %>
<!DOCTYPE html>
<html>
<head><title></title>
<script type="text/javascript">
function expand(l) { var o = !window['var_' + l]; window['var_' + l] = o; var c = document.getElementById('fldr_' + l), i = document.getElementById('icon_' + l); if (c) c.style.display = o ? '' : 'none'; if (i) i.src = o ? colBtnUrl : expBtnUrl; }
function __updateCaller(el, title, id) { var f = parent.document.getElementById('SelectedMergeField'); if (f) f.value = title; }
</script>
</head>
<body>
<form id="FieldsList" runat="server">
<asp:PlaceHolder ID="placeholder" runat="server" />
</form>
</body>
</html>
