<%@ Page Language="C#" AutoEventWireup="true" Inherits="Content_Timer" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title>
<script type="text/javascript">function window_close() { window.close(); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<input type="hidden" id="hidSes" runat="server" />
<input type="hidden" id="hidSessionExpired" runat="server" />
<input type="hidden" id="hidTimer" runat="server" />
<input type="hidden" id="hidDialogMode" runat="server" />
<input type="hidden" id="hidSelectedSubject" runat="server" />
<input type="hidden" id="hidStartTime" runat="server" />
<input type="hidden" id="hidPauseTime" runat="server" />
<input type="hidden" id="hidTotalPausedTime" runat="server" />
<asp:Panel ID="mainPanel" runat="server">
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Label ID="lblName" runat="server" /> <asp:TextBox ID="txtName" runat="server" ReadOnly="true" /><br />
<asp:Label ID="lblSubject" runat="server" /> <asp:TextBox ID="txtSubject" runat="server" /> <asp:Button ID="btnSubject" runat="server" OnClientClick="return false;" /><br />
<asp:Button ID="btnPrev" runat="server" /> <asp:Button ID="btnNext" runat="server" />
</ContentTemplate></asp:UpdatePanel>
<asp:Button ID="btnStart" runat="server" /> <asp:Button ID="btnPause" runat="server" OnClientClick="return false;" /> <asp:Button ID="btnReset" runat="server" OnClientClick="return false;" />
<asp:Button ID="btnClose" runat="server" OnClientClick="window_close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
