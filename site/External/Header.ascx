<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.External.Header" %>
<input type="hidden" id="hidStatusLineTemplate" runat="server" />
<input type="hidden" id="pageHref" runat="server" />
<input type="hidden" id="pageId" runat="server" />
<input type="hidden" id="pageModuleId" runat="server" />
<asp:ImageButton ID="hiddenSubmit" runat="server" Visible="false" />
<asp:PlaceHolder ID="placeholder" runat="server" />
