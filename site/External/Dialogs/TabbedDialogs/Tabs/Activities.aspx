<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Activities</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id) || { value: '', style: {} }; }
var GridID = 'ActivitiesGrid';
var clickedKey = '';
document.addEventListener('click', function (e) { var tr = e.target.closest ? e.target.closest('tr') : null; var m = tr && /__doPostBack\('[^']*','([^']*)'\)/.exec(tr.getAttribute('onclick') || ''); if (m) { clickedKey = m[1]; if (e.target.type == 'checkbox') tr.onclick = null; } }, true);
function MG2_getCurrentKey(grid) { return clickedKey; }
function askAboutGroup(id, what) { return false; }
function askAboutReccurring(id, what) { return false; }
function dialogWH(w, h) { return 'dialogWidth:' + w + 'px;dialogHeight:' + h + 'px'; }
function onMoreButtonClick() { var s = GBI('ActivitiesSelector'); s.style.display = s.style.display == 'none' ? '' : 'none'; }
</script>
</head>
<body>
<form id="Form1" runat="server">
<input type="hidden" id="Parameter1" runat="server" />
<input type="hidden" id="Parameter2" runat="server" />
<input type="hidden" id="Parameter3" runat="server" />
<input type="hidden" id="Parameter4" runat="server" />
<input type="hidden" id="Command" runat="server" />
<asp:PlaceHolder ID="scriptHolder" runat="server" />
<asp:Label ID="SelectorLabel" runat="server" /> <asp:DropDownList ID="ActivitiesSelector" runat="server" />
<asp:Button ID="DetailsButton" runat="server" Text="Details" />
<vw:MaxGridBase ID="ActivitiesGrid" runat="server" AllowPaging="true" PageSize="10" AllowSorting="true" />
</form>
</body>
</html>
