<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.RecentEntries" %>
<div id="recententries"></div>
