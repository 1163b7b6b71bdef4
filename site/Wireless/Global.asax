<%@ Application Inherits="Valraria.Wireless.Global" Language="C#" %>
