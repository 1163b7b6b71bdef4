<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.Email.Attachments" %>
<!DOCTYPE html>
<html>
<head runat="server"><title id="pageTitle" runat="server"></title></head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="hidMessageFolderPath" runat="server" />
<asp:Label ID="lblFileBrowseHeader" runat="server" />
<asp:FileUpload ID="fileAttachment" runat="server" />
<asp:Label ID="lblAddFileToList" runat="server" />
<asp:Button ID="attach_file_btn" runat="server" OnClick="btnAttachFile_Click" />
<asp:Label ID="lblCurrentAttachments" runat="server" />
<asp:ListBox ID="atach_file_list" runat="server" />
<asp:Button ID="remove_file_btn" runat="server" OnClick="btnRemoveFile_Click" />
<asp:Button ID="close_btn" runat="server" OnClick="btnClose_Click" />
<asp:Label ID="lblFileSize" runat="server" />
</form>
</body>
</html>
