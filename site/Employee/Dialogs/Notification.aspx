<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Dialogs_Notification" %>
<!DOCTYPE html>
<html>
<head><title>Notification</title>
<script type="text/javascript">function window_close(v) { window.close(); }</script>
</head>
<body>
<form id="formMain" runat="server">
<input type="hidden" id="hdfApptKey" runat="server" />
<input type="hidden" id="Parameter2" runat="server" />
<input type="hidden" id="hdfCommand" runat="server" />
<input type="hidden" id="hdfCurrentUserKey" runat="server" />
<input type="hidden" id="hdfApptRecurringId" runat="server" />
<input type="hidden" id="hdfUpdateAllRecurringAppts" runat="server" />
<asp:Label ID="lblResponseTitle" runat="server" /> <asp:Label ID="lblResponseText" runat="server" /><br />
<asp:Label ID="lblSelectResp" runat="server" />
<asp:RadioButton ID="rdoRespNone" runat="server" GroupName="resp" />
<asp:RadioButton ID="rdoRespAccept" runat="server" GroupName="resp" />
<asp:RadioButton ID="rdoRespDecline" runat="server" GroupName="resp" />
<asp:RadioButton ID="rdoRespTentative" runat="server" GroupName="resp" /><br />
<asp:Label ID="lblDetailsTitle" runat="server" /><br />
<asp:Label ID="lblSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblScheduledFromTitle" runat="server" /> <asp:TextBox ID="lblScheduledFromText" runat="server" ReadOnly="true" />
<asp:Label ID="lblScheduledOnTitle" runat="server" /> <asp:TextBox ID="lblScheduledOnText" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblApptWithTitle" runat="server" /> <asp:TextBox ID="lblConcerningText" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblApptForTitle" runat="server" /> <asp:TextBox ID="lblApptForText" runat="server" ReadOnly="true" />
<asp:TextBox ID="lblApptForText2" runat="server" ReadOnly="true" /> <asp:TextBox ID="lblApptForText3" runat="server" ReadOnly="true" /><br />
<asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" />
<asp:Button ID="btnOpen" runat="server" OnClick="btnOpen_Click" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" />
</form>
</body>
</html>
