<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Dialogs.TabbedDialogs.Tabs.Migrated_Activities" %>
<%@ Register TagPrefix="vw" Namespace="Valraria.Web.UI" Assembly="Valraria.Web" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Activities</title>
<script type="text/javascript">
function GBI(id) { return document.getElementById(id) || { value: '', style: {} }; }
var GridID = 'ActivitiesGrid';
function MG2_getCurrentKey(grid) { var f = document.forms[0]; for (var i = 0; i < f.elements.length; i++) { var e = f.elements[i]; if (e.type == 'radio' && e.checked) return e.value; } return ''; }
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
