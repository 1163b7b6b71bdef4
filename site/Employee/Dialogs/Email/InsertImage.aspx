<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.InsertImage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidMessageFolderPath" runat="server" />
<asp:FileUpload ID="imageFile" runat="server" />
<asp:Table ID="BrowseTable" runat="server" />
<asp:TextBox ID="txtAlternateText" runat="server" />
<asp:Table ID="AccessibilityTable" runat="server" />
<asp:DropDownList ID="ddlAlignment" runat="server" />
<asp:TextBox ID="txtBorderThickness" runat="server" />
<asp:Table ID="LayoutTable" runat="server" />
<asp:TextBox ID="txtHorizontal" runat="server" />
<asp:TextBox ID="txtVertical" runat="server" />
<asp:Table ID="SpacingTable" runat="server" />
<asp:Table ID="MainTable" runat="server" />
<asp:Button ID="OkButton" runat="server" OnClick="btnOk_Click" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="lblFileSize" runat="server" />
</form>
</body>
</html>
