<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.PhoneList" %>
<ul>
  <li><a href="phonelist.aspx?type=short" target="content"><%# interfaceStringShortPhoneList %></a></li>
  <li><a href="phonelist.aspx?type=long" target="content"><%# interfaceStringLongPhoneList %></a></li>
  <li><a href="../Dialogs/whereabouts.aspx" target="content"><%# interfaceStringWhereAbouts %></a></li>
</ul>
