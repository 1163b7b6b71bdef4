<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.EmailDialog.SendEmail" %>
<%@ Register TagPrefix="ke" Namespace="Karamasoft.WebControls.UltimateEditor" Assembly="Karamasoft.WebControls" %>
<%@ Register TagPrefix="ks" Namespace="Karamasoft.WebControls.UltimateSpell" Assembly="Karamasoft.WebControls" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title>
<script type="text/javascript">function ShowLoggingDetailsDialog() { window.open('../Email/LoggingDetails.aspx', '_blank'); }
function GBI(id) { return document.getElementById(id); }
function window_close(r) { window.close(); }
// The editor's merge-field button: the dialog lists the fields of the window's records (wm), named as the e-mail merges them (an entry key, or "SendEmail" for none); the field goes in at the caret.
function callMergeFieldDlg(wm, toKey) { window.open('../SelectMergeFieldsDlg.aspx?ownertype=' + wm + '&abentrykey=' + encodeURIComponent(toKey || 'SendEmail'), 'mergefields', 'width=420,height=520,resizable=yes'); return false; }
function mergeFieldChosen(v) { var e = GBI('UltimateEditor1'), p = e.selectionStart; e.value = e.value.substring(0, p) + v + e.value.substring(e.selectionEnd); }</script>
</head>
<body>
<form id="SendEmailForm" runat="server">
<span id="pageTitle" runat="server"></span>
<input type="hidden" id="mid" runat="server" />
<input type="hidden" id="hidLoggingDetailSessionId" runat="server" />
<input type="hidden" id="hidLoggingDetailTempSessionId" runat="server" />
<input type="hidden" id="hidLoggingDetails" runat="server" />
<input type="hidden" id="hidSelectedValues" runat="server" />
<input type="hidden" id="hidSelectedAttachmentKeys" runat="server" />
<input type="hidden" id="hidCurrentKey" runat="server" />
<input type="hidden" id="fakePostback" runat="server" />
<input type="hidden" id="hidRefreshCmd" runat="server" />
<input type="hidden" id="hidCaretPosition" runat="server" />
<input type="hidden" id="hidNoEmailMessageShown" runat="server" />
<input type="hidden" id="hidContent" runat="server" />
<input type="hidden" id="hidLoadEmailAddress" runat="server" />
<input type="hidden" id="hidMessageFolderPath" runat="server" />
<input type="hidden" id="hidAttachments" runat="server" />
<input type="hidden" id="hidCompanyLibraryAttachmentsLoaded" runat="server" />
<input type="hidden" id="hidPriority" runat="server" />
<input type="hidden" id="hidToKey" runat="server" />
<input type="hidden" id="hidWarnBrokenAttachentMsg" runat="server" />
<input type="hidden" id="hidGridID" runat="server" />
<asp:Panel ID="panelExpiredSession" runat="server"></asp:Panel>
<asp:Button ID="btnSend" runat="server" OnClick="btnSend_Click" />
<asp:Button ID="btnTo" runat="server" />
<asp:TextBox ID="fieldTo" runat="server" />
<asp:Button ID="btnCc" runat="server" />
<asp:TextBox ID="fieldCc" runat="server" />
<asp:Button ID="btnBcc" runat="server" />
<asp:TextBox ID="fieldBcc" runat="server" />
<asp:TextBox ID="fieldSubject" runat="server" />
<asp:Button ID="btnAttachments" runat="server" />
<asp:TextBox ID="txtAttachments" runat="server" />
<div>
<a href="../Email/EmailTemplates.aspx?templateType=HTML" target="_blank">Template</a>
<a href="../Email/InsertImage.aspx" target="_blank">Insert image</a>
<a href="../Email/CreateLink.aspx" target="_blank">Link</a>
<a href="#" onclick="window.open('../Email/Attachments.aspx?messageFolderPath=' + encodeURIComponent(document.getElementById('hidMessageFolderPath').value)); return false;">Attach file</a>
<a href="#" onclick="return callMergeFieldDlg({ oppGrid: 2, cases: 3 }[GBI('hidGridID').value] || 1, GBI('hidToKey').value);">Merge field</a>
<a href="../Email/UserEmailPicker.aspx" target="_blank">Users</a>
</div>
<ke:UltimateEditor ID="UltimateEditor1" runat="server" OnToolbarItemRender="UltimateEditor1_ToolbarItemRender" />
<ks:UltimateSpell ID="UltimateSpell" runat="server" />
<asp:Table ID="Table1" runat="server" />
<asp:TextBox ID="fieldNote" runat="server" />
<asp:CheckBox ID="cbIncludeBody" runat="server" />
<asp:CheckBox ID="cbSaveInDocs" runat="server" />
<asp:Button ID="btnLoggingDetails" runat="server" OnClick="btnLoggingDetails_OnClick" />
<asp:DropDownList ID="ddlSendOption" runat="server" OnSelectedIndexChanged="sendingOption_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlFormat" runat="server" OnSelectedIndexChanged="ddlFormat_SelectedIndexChanged" AutoPostBack="true" />
<span id="additionalControls" runat="server"></span>
<span id="ddAbEntryChooserTo" runat="server"></span>
<span id="ddUserChooserTo" runat="server"></span>
<span id="ddAbEntryChooserCc" runat="server"></span>
<span id="ddUserChooserCc" runat="server"></span>
<span id="ddAbEntryChooserBcc" runat="server"></span>
<span id="ddUserChooserBcc" runat="server"></span>
<asp:Panel ID="SendEmailPanel" runat="server"></asp:Panel>
</form>
</body>
</html>
