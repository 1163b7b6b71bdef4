<%@ Page Language="C#" AutoEventWireup="true" Inherits="TrialStatus" %>
<!DOCTYPE html>
<html>
<head runat="server">
<title></title>
</head>
<body>
<form id="form1" runat="server">
<asp:HiddenField ID="hdfErrCode" runat="server" />
<p><asp:Label ID="lblTrialInfo" runat="server" /></p>
<p><asp:Button ID="btnContinue" runat="server" OnClick="btnContinue_Click" /></p>
</form>
</body>
</html>
