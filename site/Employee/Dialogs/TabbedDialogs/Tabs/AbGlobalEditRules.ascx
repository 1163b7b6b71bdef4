<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.AbGlobalEditRules" %>
<asp:Label ID="lblApplyTo" runat="server" /><br />
<asp:Label ID="lblUpdateOpts" runat="server" />
<asp:RadioButtonList ID="rblUpdateOpts" runat="server"><asp:ListItem Value="SelectedOnly" Selected="True" /><asp:ListItem Value="All" /></asp:RadioButtonList>
<asp:Label ID="lblUdf" runat="server" />
<asp:RadioButtonList ID="rblUdf" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /></asp:RadioButtonList>
<asp:Label ID="lblDetailRules" runat="server" /><br />
<asp:Label ID="lblDoNot" runat="server" />
<asp:RadioButtonList ID="rblDoNot" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" /></asp:RadioButtonList>
<asp:Label ID="lblCategory" runat="server" />
<asp:RadioButtonList ID="rblCategory" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" /></asp:RadioButtonList>
<asp:Panel ID="panMxEx" runat="server"><asp:Label ID="lblMaxEx" runat="server" /><asp:RadioButtonList ID="rblMxEx" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" /></asp:RadioButtonList></asp:Panel>
<asp:Panel ID="panFullAccess" runat="server"><asp:Label ID="lblFullAccess" runat="server" /><asp:RadioButtonList ID="rblFullAccess" runat="server"><asp:ListItem Value="Add" /><asp:ListItem Value="Replace" Selected="True" /><asp:ListItem Value="Remove" /></asp:RadioButtonList></asp:Panel>
<asp:Panel ID="panReadAccess" runat="server"><asp:Label ID="lblReadAccess" runat="server" /><asp:RadioButtonList ID="rblReadAccess" runat="server"><asp:ListItem Value="Add" /><asp:ListItem Value="Replace" Selected="True" /><asp:ListItem Value="Remove" /></asp:RadioButtonList></asp:Panel>
<asp:Label ID="lblMailingRules" runat="server" /><br />
<asp:Label ID="lblRecvMail" runat="server" /><asp:DropDownList ID="ddlRecvMail" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="Yes" /><asp:ListItem Value="No" /></asp:DropDownList><br />
<asp:Label ID="lblUseAbName" runat="server" /><asp:DropDownList ID="ddlUseAbName" runat="server"><asp:ListItem Value="" /><asp:ListItem Value="Yes" /><asp:ListItem Value="No" /></asp:DropDownList>
