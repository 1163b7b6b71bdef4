<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Header" %>
<input type="hidden" id="hidStatusLineTemplate" runat="server" />
<input type="hidden" id="pageHref" runat="server" />
<input type="hidden" id="pageId" runat="server" />
<input type="hidden" id="pageModuleId" runat="server" />
<asp:ImageButton ID="hiddenSubmit" runat="server" Visible="false" />
<asp:PlaceHolder ID="placeholder" runat="server" />
<%-- no code block here: the header adds its section switcher (secswitcher) to its controls --%>
<script type="text/javascript">
(function () { var a = document.getElementById('help_about'); if (a) a.onclick = function () { window.open('/' + location.pathname.split('/')[1] + '/Dialogs/helpabout.aspx', 'helpabout', 'width=520,height=560'); }; })();
</script>
