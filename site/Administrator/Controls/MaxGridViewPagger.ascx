<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_MaxGridViewPagger" %>
<asp:ImageButton ID="imbFirst" runat="server" /><asp:LinkButton ID="lnbFirst" runat="server" />
<asp:ImageButton ID="imbPrev" runat="server" /><asp:LinkButton ID="lnbPrev" runat="server" />
<asp:LinkButton ID="lnbPrevHiddenPage" runat="server" /><asp:PlaceHolder ID="phdNumBtns" runat="server" /><asp:LinkButton ID="lnbNextHiddenPage" runat="server" />
<asp:ImageButton ID="imbNext" runat="server" /><asp:LinkButton ID="lnbNext" runat="server" />
<asp:ImageButton ID="imbLast" runat="server" /><asp:LinkButton ID="lnbLast" runat="server" />
<asp:Label ID="lblRecPerPage" runat="server" />
<asp:DropDownList ID="ddlRecPerPage" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecPerPage_SelectedIndexChanged" />
<asp:HiddenField ID="hdfCommand" runat="server" />
