<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Dialogs.TabbedDialogs.Tabs.GlobalEditRules" %>
<asp:Label ID="lblApplyTo" runat="server" />
<div id="header1" runat="server"></div>
<asp:RadioButtonList ID="UdfRules" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /></asp:RadioButtonList>
<div id="header2" runat="server"></div>
<asp:RadioButtonList ID="UpdateOptions" runat="server"><asp:ListItem Value="SelectedOnly" Selected="True" /><asp:ListItem Value="All" /></asp:RadioButtonList>
<div id="header3" runat="server"></div>
<asp:Label ID="lblPSRules" runat="server" />
<asp:RadioButtonList ID="rblPSCRules" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" /></asp:RadioButtonList>
<asp:Label ID="lblCategories" runat="server" />
<asp:RadioButtonList ID="rblCategoryRules" runat="server"><asp:ListItem Value="Add" Selected="True" /><asp:ListItem Value="Replace" /><asp:ListItem Value="Remove" /></asp:RadioButtonList>
