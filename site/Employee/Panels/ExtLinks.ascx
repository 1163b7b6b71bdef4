<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.Panel" %>
<iframe name="extlinks" src="../Panels/linkstree.aspx" frameborder="0" width="100%" height="120"></iframe>
