<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_FollowupPrompt" %>
<!DOCTYPE html>
<html>
<head><title id="pageTitle" runat="server"></title>
<script type="text/javascript">function window_close() { window.close(); }</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="panelExpiredSession" runat="server" Visible="false"><%= interfaceStringSessionExpired %></asp:Panel>
<asp:Panel ID="mainPanel" runat="server">
<asp:HiddenField ID="hidActivityKey" runat="server" />
<asp:Label ID="lblPrompt" runat="server" />
<asp:Panel ID="pnlTypeSelection" runat="server"><asp:RadioButtonList ID="rbtnSelection" runat="server" /></asp:Panel>
<asp:Button ID="btnYes" runat="server" OnClientClick="var r = document.querySelector('input[type=radio]:checked'); window.returnValue = r ? r.value : ''; window_close(); return false;" />
<asp:Button ID="btnNo" runat="server" OnClientClick="window.returnValue = 'no'; window_close(); return false;" />
<asp:Button ID="btnNoToAll" runat="server" OnClientClick="window.returnValue = 'notoall'; window_close(); return false;" />
</asp:Panel>
</form>
</body>
</html>
