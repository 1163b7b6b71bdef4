<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.PhoneDialer.EditSubjectList" %>
<!DOCTYPE html>
<html>
<head><title>Phone Call Subjects</title>
<script type="text/javascript">
if (!window.showModalDialog) window.showModalDialog = function (url) { window.dialogDone = function (v) { if (v == '1') document.forms[0].submit(); }; window.open(url, 'subjectitem', 'width=420,height=260'); };
function dialogWH(w, h) { return 'dialogWidth:' + w + 'px;dialogHeight:' + h + 'px'; }
function window_close(v) { document.addEventListener('DOMContentLoaded', function () { var g = document.getElementById('subjectGrid'), r = g && g.rows[+v + 1]; if (r && window.opener && window.opener.onSubjectChosen) window.opener.onSubjectChosen(r.cells[0].innerText); window.close(); }); }
</script>
</head>
<body>
<form id="EditPhoneSubjectForm" runat="server">
<h3 id="pageTitle" runat="server"></h3>
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<asp:Panel ID="panelSetup" runat="server">
<input type="hidden" id="hdnScrollTop" runat="server" />
<input type="hidden" id="hidSelectedValue" runat="server" />
<input type="hidden" id="hidChangeMade" runat="server" />
<asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" ReadOnly="true" />
<asp:Table runat="server"><asp:TableRow><asp:TableCell ID="tcItemsList" runat="server" /></asp:TableRow></asp:Table>
<asp:GridView ID="subjectGrid" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="subjectGrid_OnSelectedIndexChanged" OnRowDataBound="subjectGrid_OnRowDataBound" SelectedRowStyle-BackColor="#C0C0FF">
<Columns><asp:BoundField DataField="ItemValue" HtmlEncode="false" /><asp:BoundField DataField="RequestedBy" HtmlEncode="false" /></Columns>
</asp:GridView>
<asp:Button ID="AddButton" runat="server" /> <asp:Button ID="ModifyButton" runat="server" /> <asp:Button ID="DeleteButton" runat="server" />
<asp:Button ID="PropertiesButton" runat="server" /> <asp:Button ID="MoveUpButton" runat="server" /> <asp:Button ID="MoveDownButton" runat="server" />
<asp:Button ID="CloseButton" runat="server" />
</asp:Panel>
</form>
</body>
</html>
