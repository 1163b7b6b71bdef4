<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.EmailDialog.SendEmail" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
</script>
</head>
<body>
<form id="SendEmailForm" runat="server">
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="fakePostback" runat="server" />
<asp:Label ID="preselectedTo" runat="server" />
<asp:TextBox ID="fieldTo" runat="server" />
<asp:TextBox ID="fieldCc" runat="server" />
<asp:TextBox ID="fieldBcc" runat="server" />
<asp:TextBox ID="fieldSubject" runat="server" />
<asp:TextBox ID="fieldBody" runat="server" />
<input type="file" id="fieldAttachment" runat="server" />
<input type="hidden" id="hidAttachment" runat="server" />
<input type="file" id="fieldAttachment2" runat="server" />
<input type="hidden" id="hidAttachment2" runat="server" />
<input type="file" id="fieldAttachment3" runat="server" />
<input type="hidden" id="hidAttachment3" runat="server" />
<input type="file" id="fieldAttachment4" runat="server" />
<input type="hidden" id="hidAttachment4" runat="server" />
<asp:TextBox ID="fieldNote" runat="server" />
<asp:CheckBox ID="cbIncludeBody" runat="server" />
<asp:CheckBox ID="cbSaveInDocs" runat="server" />
<asp:Button ID="btnSend" runat="server" OnClick="btnSend_Click" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
</form>
</body>
</html>
