<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EntryPicker" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="Form1" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="currentKey" runat="server" />
<input type="hidden" id="entryKeyOfSelectedEmail" runat="server" />
<input type="hidden" id="selectedEmail" runat="server" />
<asp:HiddenField ID="hdfRefreshCmd" runat="server" />
<asp:RadioButtonList ID="searchForEntry" runat="server" />
<asp:Button ID="searchButton" runat="server" />
<asp:CheckBox ID="ignoreLeads" runat="server" />
<asp:CheckBox ID="partnersOnly" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="labelForGrid" runat="server" />
<asp:DataGrid ID="contactGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"><Columns><asp:BoundColumn DataField="Name" /><asp:BoundColumn DataField="Column2" /><asp:TemplateColumn><ItemTemplate><asp:Label ID="lblCol3" runat="server" Text='<%# Eval("Column3") %>' /><asp:DropDownList ID="ddlEmail" runat="server" /></ItemTemplate></asp:TemplateColumn><asp:TemplateColumn><ItemTemplate><asp:Label ID="lblHiddenKey" runat="server" Text='<%# Eval("HiddenKey") %>' /></ItemTemplate></asp:TemplateColumn></Columns></asp:DataGrid>
<span id="pleaseWaitIframe" runat="server"></span>
</form>
</body>
</html>
