<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.Panel" %>
<iframe name="quicksearch" src="../Panels/QuickSearchForm.aspx" frameborder="0" width="100%" height="90"></iframe>
