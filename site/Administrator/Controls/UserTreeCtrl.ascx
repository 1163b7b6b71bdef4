<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_UserTreeCtrl" %>
<asp:TreeView ID="tvwUsers" runat="server" ShowCheckBoxes="All" OnSelectedNodeChanged="tvwUsers_SelectedNodeChanged" />
