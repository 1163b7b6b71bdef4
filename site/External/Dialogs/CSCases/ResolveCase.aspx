<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.CSCases.ResolveCase" %>
<!DOCTYPE html>
<html>
<head><title>ResolveCase</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id); }
// The case fee is the billable time times the billing rate, when both are numbers.
function calculateCaseFee(time, rate, fee) { var t = parseFloat(time.value), r = parseFloat(rate.value); if (!isNaN(t) && !isNaN(r)) fee.value = (t * r).toFixed(2); }
// The article number (and the article's browse and details buttons) go with the choice to use an article.
function enableArticleNumber() { GBI('articleNumber').disabled = false; }
function disableArticleNumber() { GBI('articleNumber').disabled = true; }
function articleButtonsDisable(disable) { GBI('BrowseButton').disabled = GBI('DetailsButton').disabled = disable; }
// the article browser and the article's details, as the older modal dialog opened them, sized by its features
function openModalWindow_Gen(url, arg, features) { var w = /dialogWidth:(\d+)/.exec(features), h = /dialogHeight:(\d+)/.exec(features); window.open(url, '_blank', 'width=' + (w ? w[1] : 600) + ',height=' + (h ? h[1] : 500) + ',resizable=yes,scrollbars=yes'); }
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="caseNumber" runat="server" />
<asp:Label ID="clientName" runat="server" />
<asp:Button ID="OkButton" runat="server" />
<asp:Button ID="CancelButton" runat="server" />
<asp:Label ID="assignedTo" runat="server" />
<asp:Label ID="resolvedBy" runat="server" />
<asp:Label ID="resolutionDate" runat="server" />
<asp:DropDownList ID="statusList" runat="server" />
<asp:DropDownList ID="billingType" runat="server" />
<asp:TextBox ID="billableTime" runat="server" />
<asp:TextBox ID="billingRate" runat="server" />
<asp:TextBox ID="caseFee" runat="server" />
<asp:TextBox ID="resolutionDetails" runat="server" TextMode="MultiLine" />
<asp:CheckBox ID="createDraftArticle" runat="server" />
<asp:CheckBox ID="useArticle" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:TextBox ID="articleNumber" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:TextBox ID="articleTitle" runat="server" />
<asp:Button ID="BrowseButton" runat="server" />
<asp:Button ID="DetailsButton" runat="server" />
<asp:CheckBoxList ID="actionsList" runat="server">
  <asp:ListItem>Notify the assignee by e-mail</asp:ListItem>
  <asp:ListItem>Notify the case owner by e-mail</asp:ListItem>
  <asp:ListItem>Notify the customer by e-mail</asp:ListItem>
</asp:CheckBoxList>
<asp:CheckBoxList ID="attachmentsList" runat="server">
  <asp:ListItem>Attach the article</asp:ListItem>
  <asp:ListItem>Attach the article</asp:ListItem>
  <asp:ListItem>Attach the article</asp:ListItem>
</asp:CheckBoxList>
</form>
</body>
</html>
