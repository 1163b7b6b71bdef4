<%@ Page Language="C#" AutoEventWireup="true" Inherits="Dialogs_Email_LoggingDetails" %>
<!DOCTYPE html>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:HiddenField ID="hdfDialogArgument" runat="server" /><asp:HiddenField ID="hdfDefIncludeBody" runat="server" />
<asp:HiddenField ID="hdfDefSaveInDocs" runat="server" /><asp:HiddenField ID="hdfInitialOptions" runat="server" />
<asp:LinkButton ID="lnbDoPostBackGenerator" runat="server" />
<asp:Panel ID="panAssignedEntries" runat="server">
  <asp:Label ID="lblEntriesAssignedTitle" runat="server" />
  <asp:Panel ID="panGridViewAssigned" runat="server">
    <asp:GridView ID="gdvAssigned" runat="server" AutoGenerateColumns="false" OnRowDataBound="gdvAssigned_RowDataBound" OnSelectedIndexChanged="gdvAssigned_SelectedIndexChanged">
      <Columns>
        <asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfRecvKey" runat="server" Value='<%# Eval("AbKey") %>' /><asp:Label ID="lblRecvName" runat="server" Text='<%# Eval("DisplayName") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:Label ID="lblRecvEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckRecvNote" runat="server" Checked='<%# Eval("IsLogNote") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:CheckBox ID="ckRecvDocument" runat="server" Checked='<%# Eval("IsSaveDoc") %>' /></ItemTemplate></asp:TemplateField>
      </Columns>
    </asp:GridView>
  </asp:Panel>
  <asp:Button ID="btnRemove" runat="server" OnClick="btnRemove_Click" /> <asp:Button ID="btnAssignMore" runat="server" OnClick="btnAssignMore_Click" />
</asp:Panel>
<asp:Panel ID="panAssignMore" runat="server">
  <asp:Panel ID="panSearch" runat="server">
    <asp:Label ID="lblAssignOthers" runat="server" /> <asp:Label ID="lblSearchFor" runat="server" />
    <asp:RadioButton ID="rdLastName" runat="server" GroupName="SearchFor" /> <asp:TextBox ID="txtLastName" runat="server" />
    <asp:RadioButton ID="rdCompany" runat="server" GroupName="SearchFor" /> <asp:TextBox ID="txtCompany" runat="server" />
    <asp:CheckBox ID="ckIgnoreLeads" runat="server" /> <asp:Button ID="btnSearch" runat="server" OnClick="btnSearch_Click" />
  </asp:Panel>
  <asp:Panel ID="panEntriesAvaiable" runat="server">
    <asp:Label ID="lblSearchResults" runat="server" />
    <asp:Panel ID="panGridViewResults" runat="server">
      <asp:GridView ID="gdvResults" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnRowDataBound="gdvResults_RowDataBound" OnSelectedIndexChanged="gdvResults_SelectedIndexChanged" OnPageIndexChanged="gdvResults_PageIndexChanged" OnPageIndexChanging="gdvResults_PageIndexChanging">
        <Columns>
          <asp:TemplateField><ItemTemplate><asp:HiddenField ID="hdfUserKey" runat="server" Value='<%# Eval("Key") %>' /><asp:Label ID="lblUserName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
          <asp:TemplateField><ItemTemplate><asp:Label ID="lblUserEmail" runat="server" Text='<%# Eval("Email") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
      </asp:GridView>
    </asp:Panel>
    <asp:Button ID="btnAssign" runat="server" OnClick="btnAssign_Click" />
  </asp:Panel>
</asp:Panel>
<asp:Panel ID="panButtons" runat="server"><asp:Button ID="btnOK" runat="server" OnClick="btnOK_Click" /> <asp:Button ID="btnCancel" runat="server" /></asp:Panel>
</form>
</body>
</html>
