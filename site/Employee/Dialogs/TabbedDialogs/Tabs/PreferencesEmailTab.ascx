<%@ Control Language="C#" AutoEventWireup="true" Inherits="Dialogs_TabbedDialogs_Tabs_PreferencesEmailTab" %>
<p class="RndBordGraybg" style="PADDING: 3px; padding-left: 15px;">
    <asp:Label ID="lblOptionsHeader" runat="server" />
    <asp:CheckBoxList ID="cblOptions" runat="server" CssClass="emailCheckboxStyle">
    </asp:CheckBoxList>
    <asp:DropDownList ID="cbAutoSaveTime" runat="server" Width="37px" Height="16px" />
    <asp:Label ID="lblMinutesIndicator" runat="server" />
    <asp:Button ID="btnAutoSignature" runat="server" />
    <asp:Panel ID="MainEmailPanel" runat="server" Height="77px" ScrollBars="Auto" />
    </p>
