<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Email_SaveDocument" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">
// OK's answer: the message, which the import service keeps as the entry's document.
function saveEmail(xml) {
  var r = new XMLHttpRequest();
  r.open('POST', '../../Services/Import.aspx?request=emailasdoc&loginString=PERSIST');
  r.onload = function () { window.returnValue = r.responseText; window.close(); };
  r.send(xml);
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblName" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:Label ID="lblOwner" runat="server" />
<asp:DropDownList ID="ddlOwner" runat="server" />
<asp:Label ID="lblCategory" runat="server" />
<asp:DropDownList ID="ddlCategory" runat="server" />
<asp:Label ID="lblDescription" runat="server" />
<asp:TextBox ID="txtDescription" runat="server" />
<asp:CheckBox ID="chkIncludeAttach" runat="server" />
<asp:Panel ID="pnlMain" runat="server"></asp:Panel>
<asp:Button ID="btnSpell" runat="server" />
<asp:Button ID="btnOk" runat="server" />
<asp:Button ID="btnCancel" runat="server" />
<asp:Panel ID="ButtonPanel" runat="server"></asp:Panel>
</form>
</body>
</html>
