<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.CSPrintView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Case</title>
<script type="text/javascript">
function window_close(v) { if (v && window.opener && window.opener.dialogDone) window.opener.dialogDone(v); window.close(); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<asp:Label ID="labelCompany" runat="server" />
<asp:Label ID="fieldCompany" runat="server" />
<asp:Label ID="labelContact" runat="server" />
<asp:Label ID="fieldContact" runat="server" />
<asp:Label ID="labelNumber" runat="server" />
<asp:Label ID="fieldNumber" runat="server" />
<asp:Label ID="labelElapsedTime" runat="server" />
<asp:Label ID="fieldElapsedTime" runat="server" />
<asp:Label ID="labelProduct" runat="server" />
<asp:Label ID="fieldProduct" runat="server" />
<asp:Label ID="labelCategory" runat="server" />
<asp:Label ID="fieldCategory" runat="server" />
<asp:Label ID="labelSubject" runat="server" />
<asp:Label ID="fieldSubject" runat="server" />
<asp:Label ID="labelDescription" runat="server" />
<asp:PlaceHolder ID="fieldDescription" runat="server" />
<asp:Label ID="lblKeyFieldsLabel" runat="server" />
<asp:DropDownList ID="ddKeyFields" runat="server" />
<asp:Label ID="labelKeyFields" runat="server" />
<asp:Label ID="labelCaseDetails" runat="server" />
<asp:Panel ID="panelViewBasicInfo" runat="server" />
<asp:TextBox ID="labelNotes" runat="server" TextMode="MultiLine" />
<asp:Label ID="labelArticleNumber" runat="server" />
<asp:Label ID="fieldArticleNumber" runat="server" />
<asp:Label ID="labelArticleTitle" runat="server" />
<asp:Label ID="fieldArticleTitle" runat="server" />
</form>
</body>
</html>
