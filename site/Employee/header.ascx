<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Header" %>
<input type="hidden" id="hidLoginUserTmOffset" runat="server" />
<input type="hidden" id="pageHref" runat="server" />
<input type="hidden" id="pageId" runat="server" />
<input type="hidden" id="pageModuleId" runat="server" />
<asp:ImageButton ID="hiddenSubmit" runat="server" ImageUrl="../images/spacer.gif" style="display:none" />
<asp:PlaceHolder ID="placeholder" runat="server" />
