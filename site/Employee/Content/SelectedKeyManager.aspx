<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Content.SelectedKeyManager" %>
<form id="Form1" runat="server"></form>
