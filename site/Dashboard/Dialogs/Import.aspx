<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Dashboard.Dialogs.Import" %>
<!DOCTYPE html>
<html>
<head><title>Import</title><script type="text/javascript" src="../Scripts/Dashboard.js"></script></head>
<body>
<form id="ImportForm" runat="server" enctype="multipart/form-data">
<asp:FileUpload ID="kinFile" runat="server" />
<asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
<input type="button" value="Cancel" onclick="window.close();" />
</form>
</body>
</html>
