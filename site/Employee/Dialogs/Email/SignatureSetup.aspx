<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.SignatureSetup" %>
<%@ Register TagPrefix="ke" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function window_close(result) { window.returnValue = result; window.close(); }
function EnableChkForForwardOnly() { document.getElementById('chkForForwardReply').disabled = !document.getElementById('chkAutoSig').checked; }
</script></head>
<body>
<form id="Form1" runat="server">
<ke:UltimateEditor ID="UltimateEditor1" runat="server" OnToolbarItemRender="UltimateEditor1_ToolbarItemRender" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<asp:Label ID="lblOptionsHeader" runat="server" />
<asp:CheckBox ID="chkAutoSig" runat="server" />
<asp:CheckBox ID="chkForForwardReply" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
</form>
</body>
</html>
