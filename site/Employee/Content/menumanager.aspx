<%@ Page Language="C#" AutoEventWireup="true" Inherits="NewGUI_Content_MenuManager" %>
<form id="form1" runat="server"></form>
